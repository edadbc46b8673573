/*
 * Pooled rocket for the mini thor special that flies in two legs: it launches upward, and once
 * near a fixed height it stops and refires downward at engleDown. The first hit on a platform, an
 * enemy character or an enemy tower ends the flight, shows the explosion for two seconds and
 * deactivates the object; character hits may also knock the target back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RocketMiniThorController : BaseWeaponController
{
    public GameObject objFxS3;
    public GameObject objRocket;
    public GameObject objFxS3Trailer;
    private int dirNow = -1;
    /// <summary>
    /// Height at which the climb ends; the switch happens within 0.5 of it, at a y of 6 or more.
    /// </summary>
    private float targetUp = 6.5f;
    private float speedDown = 12f;
    public float engleDown = 300;
    private bool isMoveUp = false;
    private float timeDisableFx = 2f;
    /// <summary>
    /// Knockback needs at least star 4 and pushes the target 1.5 units.
    /// </summary>
    private int starActiveKnockBack = 4;
    private float distanceKnockBack = 1.5f;

    protected override void Update()
    {
        base.Update();
        if (isMoveUp)
        {
            MoveToTargetUp();
        }
    }

    protected override void OnEnable()
    {
        // Shows the rocket body and trailer and hides the explosion, undoing the hidden rocket
        // body that DiableFxS3 leaves behind.
        base.OnEnable();
        if (objFxS3 != null)
        {
            objFxS3.SetActive(false);
        }
        if (objRocket != null)
        {
            objRocket.SetActive(true);
        }
        if (objFxS3Trailer != null)
        {
            objFxS3Trailer.SetActive(true);
        }
    }

    public override void StartFireWithEngleAndSpeed(Vector3 pos, int dir, float engle, float speed, BaseCharacterController characterController, float damage)
    {
        base.StartFireWithEngleAndSpeed(pos, dir, engle, speed, characterController, damage);
        isMoveUp = true;
        dirNow = dir;
    }

    private void MoveToTargetUp()
    {
        float disWeapon = targetUp - mTrans.position.y;
        if (disWeapon <= 0.5f)
        {
            isMoveUp = false;
            rig2d.velocity = Vector2.zero;
            // Calls the base directly so isMoveUp is not set again, turning the climb into a
            // single downward leg at speed 12.
            base.StartFireWithEngleAndSpeed(mTrans.position, dirNow, engleDown, speedDown, characterController, damageCurrent);
        }
    }

    public override void ColliderFlatform()
    {
        this.isFire = false;
        StartCoroutine(DiableFxS3());

    }

    public override void ColliderTargetCharacter(GameObject gameobj)
    {
        // isFire makes each rocket hit once; own-team characters are ignored without ending the
        // flight, while any other object ends it even without a character component.
        if (!isFire) return;
        BaseCharacterController charCollider = gameobj.GetComponent<BaseCharacterController>();
        if (charCollider != null && charCollider.idPlayer == characterController.idPlayer) return;

        isFire = false;
        StartCoroutine(DiableFxS3());
        if (charCollider == null) return;

        charCollider.AddHP(-characterController.infoParameter.damageShort);
        if (IsActiveKnockBack())
        {
            int direction = -1;
            // The push is +1 when the owner's directionTower is LEFT, otherwise -1.
            if (characterController.directionTower == DirectionCharacter.LEFT) direction = 1;
            else direction = -1;
            charCollider.characterBehaviorController.KnockedBack(distanceKnockBack, direction);
        }
    }

    public override void ColliderTargetTower(GameObject gameobj)
    {
        if (!isFire) return;
        TowerController towerCollider = gameobj.GetComponent<TowerController>();
        if (towerCollider != null && towerCollider.idTower == characterController.idPlayer) return;

        isFire = false;
        StartCoroutine(DiableFxS3());
        if (towerCollider == null) return;

        towerCollider.AddHp(-characterController.infoParameter.damageShort);
    }

    private IEnumerator DiableFxS3()
    {
        objFxS3.SetActive(true);
        objFxS3Trailer.SetActive(false);
        objRocket.SetActive(false);
        box2D.enabled = false;
        // The collider is off and the body frozen, so the explosion stays in place and hits
        // nothing more during the two-second wait.
        rig2d.bodyType = RigidbodyType2D.Kinematic;
        rig2d.velocity = Vector2.zero;
        yield return Yielders.Get(timeDisableFx);
        objFxS3Trailer.SetActive(true);
        objFxS3.SetActive(false);
        mGameObj.SetActive(false);
    }

    private bool IsActiveKnockBack()
    {
        if (characterController.infoParameter.star < starActiveKnockBack) return false;
        float rateUp = characterController.GetRateUpSkillPassive(starActiveKnockBack);
        // Random.Range with ints excludes 101, so rolls run from 0 to 100; with a rate of 30,
        // rolls 0 to 30 pass, which is 31 of 101.
        int randomRate = Random.Range(0, 101);
        if(randomRate > rateUp)
        {
            return false;
        }

        return true;
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        isMoveUp = false;
    }
}
