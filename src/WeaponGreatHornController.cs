/*
 * Horn hitbox for the great horn special: OnAttackSpecial shows it, and a coroutine slides it
 * along local negative x across the special range, then resets and hides it. Any enemy character
 * or tower that enters the trigger takes the owner's special damage once per entry.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WeaponGreatHornController : MonoBehaviour
{
    private GreatHornController greatHornController;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag(StringHelper.TAG_CHARACTER) || collision.CompareTag(StringHelper.TAG_TOWER))
        {
            OnColliderTarget(collision);
        }
    }

    /// <summary>
    /// Called from GreatHornController.InitFisrt; the owner must be set before any trigger fires.
    /// </summary>
    public void Init(GreatHornController greatHornController)
    {
        this.greatHornController = greatHornController;
    }

    private void OnColliderTarget(Collider2D collision)
    {
        BaseCharacterController character = collision.GetComponent<BaseCharacterController>();
        if (character != null && greatHornController.idPlayer != character.idPlayer)
        {
            character.AddHP(-greatHornController.infoParameter.damageSpecial);
        }
        else
        {
            // Own-team characters also land here and get nothing unless the object carries an
            // enemy TowerController.
            TowerController tower = collision.GetComponent<TowerController>();
            if (tower == null) print("null cmnr");
            if (tower != null && tower.idTower != greatHornController.idPlayer)
            {
                tower.AddHp(-greatHornController.infoParameter.damageSpecial);
            }
        }
    }

    private IEnumerator IenforceSkill()
    {
        float rangeSpecial = greatHornController.infoParameter.rangerAttackSpecial;
        float timeDelta = Time.deltaTime;
        // The step is fixed from the first frame's delta: a range of 5 and a delta of 0.02 give
        // 0.4 per tick, so 13 ticks are needed to pass 5.
        float step = timeDelta * rangeSpecial * 4;
        float disRun = 0;
        while (disRun < rangeSpecial)
        {
            disRun += step;
            Vector2 pos = transform.localPosition;
            pos.x -= step;
            transform.localPosition = pos;
            yield return Yielders.Get(timeDelta);
        }

        transform.localPosition = Vector3.zero;
        gameObject.SetActive(false);
    }

    public void OnAttackSpecial()
    {
        gameObject.SetActive(true);
        StartCoroutine(IenforceSkill());
    }
}
