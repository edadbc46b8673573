/*
 * A pooled projectile. InitConstant caches components and the pool id. A StartFire method places
 * the projectile, stores its damage and owner, and gives its Rigidbody2D a launch velocity; Update
 * then turns it to face its velocity while in flight. A trigger hit on a character, tower or
 * platform stops the shot, switches the body to kinematic and shows the hit effect. After
 * timeDisAbleFx seconds the object is deactivated, and its OnDisable hands it back to the pool.
 * OnEnable restores the collider, the dynamic body and the icon for the next shot. The isFire flag
 * gates rotation and damage, so each launch deals damage at most once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BaseWeaponController : MonoBehaviour
{
    public GameObject objFxCollider;

    public GameObject objIconWeapon;

    /// <summary>
    /// Unit launch direction built from an angle in degrees; every StartFire method overwrites it.
    /// </summary>
    [HideInInspector]
    public Vector3 dirArrow = new Vector3(0, 0, 0);

    public bool isFire = false;

    public float timeDisAbleFx = 1f;

    public int id { get; set; }

    public Transform mTrans { get; set; }

    public GameObject mGameObj { get; set; }

    public Rigidbody2D rig2d { get; set; }

    public BoxCollider2D box2D { get; set; }

    public float currentSpeed { get; set; }

    public float currentEngle { get; set; }

    public float damageCurrent { get; set; }

    public BaseCharacterController characterController { get; set; }

    public bool isSkillSpecial { get; set; }

    protected bool isInit = false;

    protected Vector3 direction;

    /// <summary>
    /// Scratch vector shared by the position, rotation and scale code; each use overwrites it, so
    /// no value survives between methods.
    /// </summary>
    protected Vector3 tempVector3 = new Vector3(0, 0, 0);

    protected virtual void Update()
    {
        if (!isInit)
        {
            return;
        }

        if (!isFire)
        {
            return;
        }

        // rig2d.velocity changes under gravity each frame, so re-aiming here keeps the projectile
        // pointing along its arc.
        RotationWeapon(rig2d.velocity);
    }

    protected virtual void OnDisable()
    {
        isFire = false;
        // The pool is looked up by the id given to InitConstant, so that id must be a key in
        // dicPoolWeapon.
        ObjectPoolManager.instance.dicPoolWeapon[id].Store(this);
    }

    protected virtual void OnEnable()
    {
        if (box2D != null)
        {
            box2D.enabled = true;
        }

        if (rig2d != null)
        {
            rig2d.bodyType = RigidbodyType2D.Dynamic;
        }

        if (objFxCollider != null)
        {
            objFxCollider.SetActive(false);
        }

        if (objIconWeapon != null)
        {
            objIconWeapon.SetActive(true);
        }
    }

    protected virtual void OnTriggerEnter2D(Collider2D collision)
    {
        // Tags are checked in the order character, tower, platform; the first match handles the
        // hit.
        if (collision.gameObject.CompareTag(StringHelper.TAG_CHARACTER))
        {
            ColliderTargetCharacter(collision.gameObject);
            return;
        }

        if (collision.gameObject.CompareTag(StringHelper.TAG_TOWER))
        {
            ColliderTargetTower(collision.gameObject);
            return;
        }

        if (collision.gameObject.CompareTag(StringHelper.TAG_FLATFORM))
        {
            ColliderFlatform();
            return;
        }
    }

    /// <summary>
    /// Must run before any StartFire call or deactivation, since those use mTrans, rig2d, box2D and
    /// id.
    /// </summary>
    public virtual void InitConstant(int id)
    {
        this.id = id;
        mTrans = transform;
        mGameObj = gameObject;
        rig2d = mGameObj.GetComponent<Rigidbody2D>();
        box2D = GetComponent<BoxCollider2D>();
        isInit = true;
    }

    /// <summary>
    /// Uses the currentEngle and currentSpeed already stored on this object. Example: at 30 degrees
    /// the unit vector is (0.866, 0.5). With dir equal to DirectionCharacter.LEFT, x stays 0.866;
    /// with any other dir it becomes -0.866, and y is left alone.
    /// </summary>
    public virtual void StartFire(Vector3 pos, int dir, BaseCharacterController characterController, float damage)
    {
        damageCurrent = damage;
        this.characterController = characterController;
        isFire = true;
        mTrans.position = pos;
        mGameObj.SetActive(true);

        box2D.enabled = true;

        dirArrow.x = Mathf.Cos(Mathf.PI / 180 * currentEngle);
        dirArrow.y = Mathf.Sin(Mathf.PI / 180 * currentEngle);
        dirArrow.z = 0;

        // Only the sign of x is forced by dir. LEFT makes x non-negative and any other value makes
        // it non-positive.
        if (dir == DirectionCharacter.LEFT)
        {
            if (dirArrow.x < 0)
            {
                dirArrow.x *= -1;
            }
        }
        else
        {
            if (dirArrow.x > 0)
            {
                dirArrow.x *= -1;
            }
        }

        rig2d.velocity = dirArrow * currentSpeed;
    }

    /// <summary>
    /// Same launch as StartFire, but it first stores the given angle and speed and afterwards sets
    /// the horizontal scale from the direction.
    /// </summary>
    public virtual void StartFireWithEngleAndSpeed(Vector3 pos, int dir, float engle, float speed, BaseCharacterController characterController, float damage)
    {
        damageCurrent = damage;
        currentEngle = engle;
        currentSpeed = speed;
        this.characterController = characterController;
        isFire = true;
        mTrans.position = pos;
        mGameObj.SetActive(true);

        box2D.enabled = true;

        dirArrow.x = Mathf.Cos(Mathf.PI / 180 * engle);
        dirArrow.y = Mathf.Sin(Mathf.PI / 180 * engle);
        dirArrow.z = 0;

        if (dir == DirectionCharacter.LEFT)
        {
            if (dirArrow.x < 0)
            {
                dirArrow.x *= -1;
            }
        }
        else
        {
            if (dirArrow.x > 0)
            {
                dirArrow.x *= -1;
            }
        }

        rig2d.velocity = dirArrow * currentSpeed;

        // For dir == -1 the scale is reset to (1, 1); other dir values, which the forcing above
        // sends toward -x, flip it to -1.
        if (dir == DirectionCharacter.LEFT)
        {
            tempVector3.x = 1;
            tempVector3.y = 1;
            mTrans.localScale = tempVector3;
        }
        else
        {
            if (dirArrow.x < 0)
            {
                tempVector3.x = -1;
                tempVector3.y = 1;
                mTrans.localScale = tempVector3;
            }
        }
    }

    /// <summary>
    /// Aims a lob at a target, with the angle and speed coming from GetSpeedWithTargetAndAngle. The
    /// projectile starts from wherever it already is, and no dir is applied, so the sign of x
    /// follows the cosine of the chosen angle.
    /// </summary>
    public virtual void StartFireTarget(Vector3 posTarget, BaseCharacterController characterController)
    {
        posTarget.z = 0;
        isFire = true;
        this.characterController = characterController;

        currentSpeed = GetSpeedWithTargetAndAngle(posTarget);

        dirArrow.x = Mathf.Cos(Mathf.PI / 180 * currentEngle);
        dirArrow.y = Mathf.Sin(Mathf.PI / 180 * currentEngle);
        dirArrow.z = 0;

        // isFire was set above, so RotationWeapon's guard does not skip this call; it orients the
        // object before activation.
        RotationWeapon(dirArrow * currentSpeed);

        mGameObj.SetActive(true);
        box2D.enabled = true;

        rig2d.velocity = dirArrow * currentSpeed;
    }

    /// <summary>
    /// Turns the object to face a 2D velocity. The z Euler angle is atan2(vy, vx) in degrees;
    /// because a Vector2 gives z = 0, the y angle is 0 for vx &gt; 0 and 180 for vx &lt; 0.
    /// Example: velocity (-1, 1) gives angleY 135 and angleZ 180, so the Euler angles become (0,
    /// 180, -135) and the x scale is set to -1. The scale is written only in that negative-x case.
    /// </summary>
    protected virtual void RotationWeapon(Vector2 velocity)
    {
        if (!isFire)
        {
            return;
        }

        tempVector3 = velocity;
        float angleY = Mathf.Atan2(tempVector3.y, tempVector3.x) * Mathf.Rad2Deg;
        float angleZ = Mathf.Atan2(tempVector3.z, tempVector3.x) * Mathf.Rad2Deg;
        tempVector3.x = 0;
        tempVector3.y = -angleZ;
        tempVector3.z = angleY;

        if (velocity.x < 0)
        {
            tempVector3.x = 0;
            tempVector3.y = angleZ;
            tempVector3.z = -angleY;
        }

        mTrans.eulerAngles = tempVector3;
        if (velocity.x < 0)
        {
            tempVector3 = mTrans.localScale;
            tempVector3.x = -1;
            mTrans.localScale = tempVector3;
        }
    }

    /// <summary>
    /// A platform hit stops the shot without damage; unlike the target handlers, it runs even when
    /// isFire is already false.
    /// </summary>
    public virtual void ColliderFlatform()
    {
        isFire = false;
        box2D.enabled = false;
        ShowFx();
    }

    public virtual void ColliderTargetCharacter(GameObject gameobj)
    {
        if (!isFire)
        {
            return;
        }

        // An object with the character tag but no BaseCharacterController still stops the shot and
        // shows the effect, only without damage.
        var character = gameobj.GetComponent<BaseCharacterController>();

        if (character != null)
        {
            // Shots pass through characters of the owner's own side; this needs
            // characterController, which a StartFire call sets.
            if (character.idPlayer == characterController.idPlayer)
                return;
        }

        box2D.enabled = false;
        isFire = false;

        ShowFx();

        if (character == null) return;

        character.AddHP(-damageCurrent);
    }

    public virtual void ColliderTargetTower(GameObject gameobj)
    {
        if (!isFire)
        {
            return;
        }

        var tower = gameobj.GetComponent<TowerController>();

        if (tower != null)
        {
            // A tower whose idTower equals the owner's idPlayer is treated as friendly and
            // ignored.
            if (tower.idTower == characterController.idPlayer)
                return;
        }

        box2D.enabled = false;
        isFire = false;

        ShowFx();

        if (objFxCollider != null)
        {
            objFxCollider.SetActive(true);
        }

        if (tower == null)
            return;

        tower.AddHp(-damageCurrent);
    }

    /// <summary>
    /// Picks a launch angle from the target's height and returns the speed for it. The object's own
    /// z is flattened to 0 first, so the distance is measured in the plane. dy is the negated
    /// height difference, so it is negative when the target is above. Example: a target 10 to the
    /// right and 1 up gives dist ≈ 10.05 and asin(0.0995) ≈ 0.0997; times 360/π that is 11.4, plus
    /// 1 gives 12.4 degrees. A target below gets 20, any result above 70 becomes 70, and dy of
    /// exactly 0 keeps the previous currentEngle.
    /// </summary>
    public float GetSpeedWithTargetAndAngle(Vector3 point)
    {
        tempVector3 = mTrans.position;
        tempVector3.z = 0;
        mTrans.position = tempVector3;
        direction = point - mTrans.position;
        float dy = -direction.y;

        float dist = direction.magnitude;

        if (dy < 0)
        {
            currentEngle = Mathf.Asin(Mathf.Abs(dy) / dist) * 360f / Mathf.PI;
            currentEngle += 1;
        }

        if (dy > 0)
        {
            currentEngle = 20;
        }

        if (currentEngle > 70)
        {
            currentEngle = 70;
        }

        // Gravity comes from the 3D Physics.gravity setting, not from Physics2D.
        return LaunchSpeed(dist, dy, Physics.gravity.magnitude, currentEngle * Mathf.Deg2Rad);
    }

    /// <summary>
    /// Speed for a given range and an angle in degrees, with start and end at the same height.
    /// </summary>
    public float GetSpeedWithDistAndAngle(float dist, float engle)
    {
        return LaunchSpeed(dist, 0, Physics.gravity.magnitude, engle * Mathf.Deg2Rad);
    }

    /// <summary>
    /// Initial speed for a projectile fired at angle (in radians) to cover distance horizontally
    /// and land yOffset below its start. It comes from solving x·tanθ − g·x²/(2v²cos²θ) = −yOffset
    /// for v. Example: distance 10, yOffset 0, gravity 9.81 and 45 degrees give 10 × 3.132 × 1.189
    /// / 3.761 ≈ 9.90. When the radicand in the denominator is zero or negative, the result is
    /// infinite or NaN.
    /// </summary>
    public float LaunchSpeed(float distance, float yOffset, float gravity, float angle)
    {
        float v0 = distance * Mathf.Sqrt(gravity) *
            Mathf.Sqrt(1 / Mathf.Cos(angle)) /
            Mathf.Sqrt(2 * distance * Mathf.Sin(angle) + 2 * yOffset * Mathf.Cos(angle));

        return v0;
    }

    /// <summary>
    /// Freezes the body, swaps the icon for the hit effect and schedules deactivation; OnEnable
    /// reverses each of these for reuse.
    /// </summary>
    public virtual void ShowFx()
    {
        rig2d.velocity = Vector2.zero;
        rig2d.bodyType = RigidbodyType2D.Kinematic;
        if (objIconWeapon != null)
        {
            objIconWeapon.SetActive(false);
        }

        if (objFxCollider != null)
        {
            objFxCollider.SetActive(true);
        }

        StartCoroutine(DisAbleFx());
    }

    protected virtual IEnumerator DisAbleFx()
    {
        yield return Yielders.Get(timeDisAbleFx);
        // If the object is deactivated before the wait ends, Unity stops this coroutine along with
        // it.
        mGameObj.SetActive(false);
    }
}
