/*
 * Drives the Arcane Mage's flame projectile. OnEnable resets the visuals and firing switches the
 * body to kinematic. A hit on a platform, an enemy character or an enemy tower stops the
 * projectile, damages a character or tower target, shows the explosion and deactivates the object
 * after the timeDisableWeapon wait.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WeaponFlameArcaneMage : BaseWeaponController
{
    public GameObject objExplosion;
    public GameObject objTrailWepon;
    private float timeDisableWeapon = 1;

    protected override void OnEnable()
    {
        base.OnEnable();
        // Re-enabling the object restores the trail and hides the explosion left from its last
        // hit.
        objExplosion.SetActive(false);
        objTrailWepon.SetActive(true);
    }

    public override void StartFireWithEngleAndSpeed(Vector3 pos, int dir, float engle, float speed, BaseCharacterController characterController, float damage)
    {
        base.StartFireWithEngleAndSpeed(pos, dir, engle, speed, characterController, damage);
        // Set after the base call so it is the body type in effect once firing starts.
        rig2d.bodyType = RigidbodyType2D.Kinematic;
    }

    public override void ColliderFlatform()
    {
        // Platform hits explode without damage. The collider is left enabled, but isFire being
        // false blocks any later hit.
        isFire = false;
        ExplosiveWeapon();
    }

    public override void ColliderTargetCharacter(GameObject gameobj)
    {
        if (!isFire)
        {
            return;
        }

        BaseCharacterController controller = gameobj.GetComponent<BaseCharacterController>();
        // Hits on the same side are ignored without disabling the collider, so the bolt keeps
        // flying through allies.
        if (controller != null && controller.idPlayer == characterController.idPlayer)
        {
            return;
        }

        box2D.enabled = false;
        isFire = false;
        // A non-character object still uses up the shot: the collider is off and isFire is false,
        // but no damage or explosion follows.
        if (controller == null)
        {
            return;
        }
        controller.AddHP(-damageCurrent);
        ExplosiveWeapon();
    }

    public override void ColliderTargetTower(GameObject gameobj)
    {
        if (!isFire)
        {
            return;
        }

        TowerController towerController = gameobj.GetComponent<TowerController>();
        if (towerController != null && towerController.idTower == characterController.idPlayer)
        {
            return;
        }


        box2D.enabled = false;
        isFire = false;
        if (towerController == null)
        {
            return;
        }
        towerController.AddHp(-damageCurrent);
        ExplosiveWeapon();
    }

    private void ExplosiveWeapon()
    {
        rig2d.velocity = Vector2.zero;

        objExplosion.SetActive(true);
        objTrailWepon.SetActive(false);

        StartCoroutine(DisableWeapon());
    }

    IEnumerator DisableWeapon()
    {
        yield return Yielders.Get(timeDisableWeapon);
        mGameObj.SetActive(false);
    }
}
