/*
 * Deals the axe's short-attack damage through its trigger box: a character or tower collider of
 * another player that enters the box loses damageShort. It also listens to the owner's Spine
 * animation events. On the double-damage event it turns the box off and back on 0.05 s later, so a
 * target still inside gets a new trigger enter and is hit again.
 */
using Spine;
using System.Collections;
using UnityEngine;

public class WeaponAxeController : MonoBehaviour
{
    string nameAttackDoubleDamage = StringHelper.EVENT_DOUBLE_DAME;
    IEnumerator ieOnableTriggerAgain;
    AxeController axeController;
    PublicInfoAxe publicInfoAxe;

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag(StringHelper.TAG_CHARACTER))
        {
            OnColliderTarget(collision);
        }
        else if (collision.CompareTag(StringHelper.TAG_TOWER))
        {
            OnColliderTower(collision);
        }
    }

    public void Init(AxeController axeController, PublicInfoAxe publicInfoAxe)
    {
        this.axeController = axeController;
        this.publicInfoAxe = publicInfoAxe;
        // Handler runs for every animation event on the owner's skeleton, and only the
        // double-damage event acts.
        axeController.aniController.aniSkeleton.state.Event += HandleEventAni;
    }

    void OnColliderTarget(Collider2D collision)
    {
        BaseCharacterController characterController = collision.GetComponent<BaseCharacterController>();

        // Only a character from another player takes damage.
        if (axeController.idPlayer != characterController.idPlayer)
        {
            characterController.AddHP(-axeController.infoParameter.damageShort);
        }
    }

    void OnColliderTower(Collider2D collision)
    {
        TowerController towerController = collision.GetComponent<TowerController>();

        if (towerController != null && towerController.idTower != axeController.idPlayer)
        {
            towerController.AddHp(-axeController.infoParameter.damageShort);
        }
    }

    protected virtual void HandleEventAni(TrackEntry entry, Spine.Event e)
    {
        if (e.Data.Name == nameAttackDoubleDamage)
        {
            publicInfoAxe.boxThrowAxe2D.enabled = false;

            // Restarts the delay if the event fires again before the box is back on.
            if (ieOnableTriggerAgain != null)
            {
                StopCoroutine(ieOnableTriggerAgain);
            }
            ieOnableTriggerAgain = OnableTriggerAgain();
            StartCoroutine(ieOnableTriggerAgain);
        }
    }

    IEnumerator OnableTriggerAgain()
    {

        yield return Yielders.Get(0.05f);

        FunctionHelper.ShowDebugColorRed("Agian");
        publicInfoAxe.boxThrowAxe2D.enabled = true;
    }
}
