/*
 * A homing rocket. FireTarget places it at the launch point and picks the nearest enemy character,
 * or the enemy tower, within the shooter's long range. Each frame, Update first hides the rocket
 * once its horizontal travel exceeds range, then steers it toward its target. With no target it
 * heads to a point range units right of launch and searches again every frame. The first enemy
 * character or tower it touches takes damageLong once, and the rocket is hidden.
 */
using UnityEngine;

public class RocketIronMan : BaseWeaponController
{
    /// <summary>
    /// Long-attack range copied at launch; it bounds both the target search and the distance
    /// travelled.
    /// </summary>
    float ranger;
    Vector3 posStart = new Vector3(0, 0, 0);
    Vector3 posTarget = new Vector3(0, 0, 0);
    TowerController towerTarget;
    BaseCharacterController characterTarget;
    PlayerController otherPlayerController;
    bool isTargetCharacter;
    /// <summary>
    /// True while no target is held, and MoveToTarget then keeps retrying GetTarget.
    /// </summary>
    bool isNoTarget;
    Quaternion newRotation;
    public RocketIronMan()
    {

    }

    /// <summary>
    /// Replaces the base Update entirely.
    /// </summary>
    protected override void Update()
    {
        CheckEndFire();
        MoveToTarget();
    }

    public void FireTarget(
        BaseCharacterController characterController,
        Vector3 posStart, float speed)
    {

        rig2d.bodyType = RigidbodyType2D.Dynamic;
        isFire = true;
        damageCurrent = characterController.infoParameter.damageLong;
        this.characterController = characterController;
        this.posStart = posStart;
        this.ranger = characterController.infoParameter.rangerAttackLong;
        otherPlayerController = this.characterController.playerControllerOther;

        currentSpeed = speed;

        mTrans.position = posStart;
        mGameObj.SetActive(true);
        rig2d.bodyType = RigidbodyType2D.Kinematic;
        towerTarget = null;
        characterTarget = null;

        GetTarget();
    }
    void GetTarget()
    {
        // Distances are measured on x only, from the shooter's current position rather than the
        // rocket's.
        float distMin = ranger;
        float tempDist = distMin;
        isTargetCharacter = false;
        isNoTarget = true;
        //get Character
        for (int i = 0; i < otherPlayerController.listCharacter.Count; i++)
        {
            Vector3 posTemp = otherPlayerController.listCharacter[i].mtrans.position;

            tempDist = Mathf.Abs(posTemp.x - characterController.mtrans.position.x);
            // Only a strictly farther unit is skipped, so on a tie the later unit in the list
            // becomes the choice.
            if (tempDist > ranger ||
                tempDist > distMin)
            {
                continue;
            }
            distMin = tempDist;
            characterTarget = otherPlayerController.listCharacter[i];
            isNoTarget = false;
            isTargetCharacter = true;
            posTarget = otherPlayerController.listCharacter[i].publicInfo.pointByHit.position;
        }

        //get Tower
        Vector3 posAttack = characterController.mtrans.position;

        // Tower distance uses a point 0.7 units in front of the tower, taken from
        // GetPosXAttackTower.
        tempDist = Mathf.Abs(posAttack.x -
            GetPosXAttackTower(characterController, characterController.towerControllerOther.mtrans.position.x));

        if (tempDist < distMin &&
            tempDist < ranger)
        {
            // The tower wins only when strictly nearer than the chosen character. It is looked up
            // in listTower by the other player's id and aimed at through its posHit.
            towerTarget = otherPlayerController.listTower[otherPlayerController.idPlayer];
            posTarget = otherPlayerController.listTower[otherPlayerController.idPlayer].posHit;
            isNoTarget = false;
            isTargetCharacter = false;
        }
    }

    void CheckEndFire()
    {
        if (Mathf.Abs(mTrans.position.x - posStart.x) > ranger)
        {
            isFire = false;
            EndFire();
        }
    }

    void MoveToTarget()
    {
        if (isNoTarget == true)
        {
            // Without a target, the rocket aims at a point ranger units to the right of its launch
            // point.
            posTarget = posStart;
            posTarget.x += ranger;
            MoveTarget();
            GetTarget();
        }
        else
        {
            if (isTargetCharacter == true)
            {
                // A deactivated target character triggers a new search.
                if (characterTarget.mGameObj.activeInHierarchy == false)
                {
                    isNoTarget = true;
                    GetTarget();
                }
            }
            MoveTarget();
        }

    }
    void MoveTarget()
    {
        // LookRotation with forward as the up hint, followed by zeroing the x and y components,
        // leaves a turn about z only. Slerp then turns the rocket 15% of the way each frame.
        newRotation = Quaternion.LookRotation(this.transform.position -
               posTarget, Vector3.forward);

        newRotation.x = 0f;
        newRotation.y = 0f;

        this.transform.rotation = Quaternion.Slerp(this.transform.rotation, newRotation, 0.15f);

        // The rocket always flies along its up axis, so its path follows its gradual turning.
        rig2d.velocity = this.transform.up * currentSpeed;

    }

    public float GetPosXAttackTower(BaseCharacterController controller, float posXTower)
    {
        // Example: tower at x 10 with controller at 2 gives 9.3; tower at -10 gives -9.3. Either
        // way the point is on the near side of the tower.
        float marginRocket = 0.7f;
        float resultPosX = 0;
        if (posXTower > controller.mtrans.position.x)
        {
            resultPosX = posXTower - marginRocket;
        }
        else
        {
            resultPosX = posXTower + marginRocket;
        }
        return resultPosX;
    }

    void EndFire()
    {
        mGameObj.SetActive(false);
    }


    /// <summary>
    /// Hitting a platform ends the flight and hides the rocket.
    /// </summary>
    public override void ColliderFlatform()
    {
        isFire = false;
        box2D.enabled = false;
        mGameObj.SetActive(false);
    }

    public override void ColliderTargetCharacter(GameObject gameobj)
    {
        if (isFire == false)
        {
            return;
        }

        BaseCharacterController bc = gameobj.GetComponent<BaseCharacterController>();
        if (bc != null && bc.idPlayer == characterController.idPlayer)
        {
            return;
        }

        box2D.enabled = false;
        isFire = false;

        // With no character controller the rocket stops hitting but stays active, and only
        // CheckEndFire can hide it then.
        if (bc == null)
        {
            return;
        }
        bc.AddHP(-damageCurrent);
        mGameObj.SetActive(false);
    }
    public override void ColliderTargetTower(GameObject gameobj)
    {
        if (isFire == false)
        {
            return;
        }
        TowerController tc = gameobj.GetComponent<TowerController>();
        if (tc != null && tc.idTower == characterController.idPlayer)
        {
            return;
        }

        box2D.enabled = false;
        isFire = false;

        if (objFxCollider != null)
        {
            objFxCollider.SetActive(true);
        }

        if (tc == null)
        {
            return;
        }

        // When tc is null the rocket likewise stays active with its collider off.
        tc.AddHp(-damageCurrent);
        mGameObj.SetActive(false);
    }

}
