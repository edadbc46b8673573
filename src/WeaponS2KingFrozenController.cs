/*
 * A pooled projectile for the frozen king's short attack. Fire stores target, speed, damage and
 * owner, enables the box and rotates the sprite toward the target. Update then steps it toward the
 * target each frame and deactivates it once it is within 0.1 on x. Hitting an enemy character or
 * tower subtracts damage and deactivates it, and each deactivation returns it to the pool in
 * OnDisable. isFire blocks hits and movement before Fire and after the first hit.
 */
using UnityEngine;

public class WeaponS2KingFrozenController : BaseWeaponController
{
    private Vector3 posTarget = new Vector3(0, 0, 0);
    private Vector3 directionTarget = new Vector3(0, 0, 0);

    public WeaponS2KingFrozenController()
    {

    }

    protected override void OnEnable()
    {
        // Keeps the box off from activation until Fire, and makes the body kinematic so physics
        // does not move it.
        if (box2D != null)
        {
            box2D.enabled = false;
        }
        if (rig2d != null)
        {
            rig2d.bodyType = RigidbodyType2D.Kinematic;
        }
    }

    protected override void OnDisable()
    {
        isFire = false;
        // Returned to the pool keyed by id on every deactivation.
        ObjectPoolManager.instance.dicPoolObjectInGame[id].Store(mGameObj);
    }

    public override void ColliderFlatform()
    {
        isFire = false;
        mGameObj.SetActive(false);
    }

    public override void ColliderTargetCharacter(GameObject gameobj)
    {
        if (!isFire)
        {
            return;
        }

        BaseCharacterController targetGetBase = gameobj.GetComponent<BaseCharacterController>();

        if (targetGetBase != null)
        {
            // Hits on the owner's side are ignored, and the projectile keeps flying.
            if (targetGetBase.idPlayer == characterController.idPlayer)
            {
                return;
            }
        }

        // A collider with no character controller stops the projectile and deals no damage, but
        // leaves it active and idle.
        box2D.enabled = false;
        isFire = false;

        if (targetGetBase == null)
        {
            return;
        }

        targetGetBase.AddHP(-damageCurrent);
        mGameObj.SetActive(false);
    }

    public override void ColliderTargetTower(GameObject gameobj)
    {
        if (!isFire)
        {
            return;
        }

        TowerController towerController = gameobj.GetComponent<TowerController>();

        if (towerController != null)
        {
            if (towerController.idTower == characterController.idPlayer)
            {
                return;
            }
        }

        box2D.enabled = false;
        isFire = false;

        // The impact effect shows for any tower hit that is not on the owner's side, even when the
        // collider has no TowerController.
        if (objFxCollider != null)
        {
            objFxCollider.SetActive(true);
        }

        if (towerController == null)
        {
            return;
        }

        towerController.AddHp(-damageCurrent);
        mGameObj.SetActive(false);
    }

    public override void InitConstant(int id)
    {
        if (isInit)
        {
            return;
        }

        base.InitConstant(id);
    }

    public void Fire(Vector3 posTarget, float speed, float damage, float dir, BaseCharacterController characterController)
    {
        isFire = true;
        this.posTarget = posTarget;
        damageCurrent = damage;
        currentSpeed = speed;
        this.characterController = characterController;
        box2D.enabled = true;
        // Points from the current position to the target, so the position must be set before Fire.
        directionTarget = -mTrans.position + posTarget;

        tempVector3 = directionTarget;

        // For example, a target offset of (1, 1, 0) gives rotationZ 45 and rotationY 0, so the
        // angles become (0, 0, 45).
        float rotationZ = Mathf.Atan2(tempVector3.y, tempVector3.x) * Mathf.Rad2Deg;
        float rotationY = Mathf.Atan2(tempVector3.z, tempVector3.x) * Mathf.Rad2Deg;

        tempVector3.x = 0;
        tempVector3.y = -rotationY;
        tempVector3.z = rotationZ;

        // When moving left, both angles flip sign. For example, offset (-1, 1, 0) gives rotationZ
        // 135 and rotationY 180, set as (0, 180, -135).
        if (directionTarget.x < 0)
        {
            tempVector3.x = 0;
            tempVector3.y = rotationY;
            tempVector3.z = -rotationZ;
        }

        mTrans.eulerAngles = tempVector3;
    }

    protected override void Update()
    {
        if (!isFire)
        {
            return;
        }

        // Moves at most currentSpeed units each frame; with 0.25, a 5-unit gap takes 20 frames.
        mTrans.position = Vector3.MoveTowards(mTrans.position, posTarget, currentSpeed);

        // Only x is compared, so the flight ends once the projectile is level with the target
        // horizontally.
        if (Mathf.Abs(mTrans.position.x - (posTarget.x)) <= 0.1f)
        {
            isFire = false;
            mGameObj.SetActive(false);
        }
    }
}
