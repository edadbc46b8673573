/*
 * A trigger box that deals the sky mage's special damage while switched on. Fire enables the box,
 * stores the damage and resets the hit records; EndFire disables the box. While it is on, each
 * enemy character is hurt at most once per fire, and at most one enemy tower is hurt per fire.
 * Activating or deactivating the game object also turns the box on or off.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WeaponSkyMageController : MonoBehaviour {

    public BoxCollider2D box2D;
    private SkyMageController skymageController;
    private float damage;
    private bool isDamageTower;

    /// <summary>
    /// Characters already hit during the current fire; cleared by Fire.
    /// </summary>
    private List<BaseCharacterController> listCharacterHit = new List<BaseCharacterController>();
    #region ON COLLIDER TRIGGER
    private void OnTriggerEnter2D(Collider2D collision)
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
    #endregion

    private void OnDisable()
    {
        if (box2D != null)
        {
            box2D.enabled = false;
        }
    }

    private void OnEnable()
    {
        if(box2D != null)
        {
            box2D.enabled = true;
        }
    }

    #region Init
    public void Init(SkyMageController skymageController)
    {
        this.skymageController = skymageController;
        box2D.enabled = false;
    }

    #region DETEC COLLIDER OBJECT
    void OnColliderTarget(Collider2D collision)
    {
        BaseCharacterController characterHit = collision.GetComponent<BaseCharacterController>();
        // Repeat trigger entries by the same character during one fire do nothing.
        if (characterHit != null && !listCharacterHit.Contains(characterHit))
        {
            // Same-player characters are neither hurt nor recorded.
            if (skymageController.idPlayer != characterHit.idPlayer)
            {
                characterHit.AddHP(-damage);
                listCharacterHit.Add(characterHit);
            }
        }
    }

    void OnColliderTower(Collider2D collision)
    {
        TowerController towerController = collision.GetComponent<TowerController>();
        if (towerController != null)
        {
            // One flag covers all towers: after the first enemy tower is hit, no tower takes
            // damage until the next Fire.
            if (!isDamageTower)
            {
                // Ownership is checked by comparing the tower's idTower with the mage's idPlayer.
                if (towerController.idTower != skymageController.idPlayer)
                {
                    isDamageTower = true;
                    towerController.AddHp(-damage);
                }
            }

        }
    }
    #endregion
    IEnumerator OnableTriggerAgain()
    {
        yield return Yielders.Get(0.05f);
    }
    #region Init Start
    public void Fire(float damage)
    {
        box2D.enabled = true;
        this.damage = damage;
        // Clearing here lets characters hit in an earlier fire be hit again.
        listCharacterHit.Clear();
        isDamageTower = false;

    }

    public void EndFire()
    {
        box2D.enabled = false;
    }
    #endregion
    #endregion
}
