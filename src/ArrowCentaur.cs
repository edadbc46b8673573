/*
 * Fires a pooled projectile at a given angle and speed, and switches it off once it has moved
 * farther sideways than its range. StartFireWithEngleAndSpeed sets the damage, velocity, facing
 * and start point. Update then runs CheckEndFire every frame, which compares only x against
 * posStart, so vertical travel never ends the shot.
 */
using UnityEngine;

public class ArrowCentaur : BaseWeaponController
{    
    Vector3 posStart = new Vector3(0, 0, 0);
    Vector3 posCurrent = new Vector3(0, 0, 0);
    float tempDist;

    /// <summary>
    /// Horizontal travel limit in world units; each shot replaces it with the range passed to
    /// StartFireWithEngleAndSpeed.
    /// </summary>
    float rangerFire = 3.0f;

    public ArrowCentaur()
    {

    }

    /// <summary>
    /// Runs each time the pooled object is activated. It turns the hit collider back on, hides the
    /// impact effect and shows the weapon icon, skipping any reference that is null.
    /// </summary>
    protected override void OnEnable()
    {
        if (box2D != null)
        {
            box2D.enabled = true;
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
    protected override void Update()
    {
        base.Update();
        CheckEndFire();
    }

    public void StartFireWithEngleAndSpeed(
        Vector3 pos, int dir, float engle, float speed,
        BaseCharacterController characterController, float damage,float ranger)
    {
        damageCurrent = damage;
        currentEngle = engle;
        currentSpeed = speed;

        rangerFire = ranger;

        this.characterController = characterController;
        isFire = true;
        mTrans.position = pos;
        posStart = pos;
        mGameObj.SetActive(true);
        box2D.enabled = true;
        this.dirArrow.x = Mathf.Cos(Mathf.Deg2Rad * engle);
        this.dirArrow.y = Mathf.Sin(Mathf.Deg2Rad * engle);
        this.dirArrow.z = 0;
        // The angle sets only the slope; dir picks the side. For engle 30 the vector is (0.866,
        // 0.5): LEFT keeps x at +0.866, any other dir makes it -0.866, and y stays 0.5 either way.
        if (dir == DirectionCharacter.LEFT)
        {
            if (this.dirArrow.x < 0)
            {
                this.dirArrow.x *= -1;
            }
        }
        else
        {
            if (this.dirArrow.x > 0)
            {
                this.dirArrow.x *= -1;
            }
        }
        rig2d.velocity = this.dirArrow * currentSpeed;

        // LEFT restores the unflipped scale. Otherwise the sprite is mirrored only when x is
        // negative, and the scale is left as it was when x is zero.
        if (dir == DirectionCharacter.LEFT)
        {
            tempVector3.x = 1.0f;
            tempVector3.y = 1.0f;
            mTrans.localScale = tempVector3;
        }
        else
        {
            if (dirArrow.x < 0)
            {
                // do ve sat sai, nen phai set lai
                tempVector3.x = -1.0f;
                tempVector3.y = 1.0f;
                mTrans.localScale = tempVector3;
            }
        }
    }

    private void CheckEndFire()
    {
        if (isFire == false)
        {
            return;
        }
        // Example: start x 2, range 3; the shot is stopped and hidden on the first frame x passes
        // 5 or drops below -1.
        tempDist = Mathf.Abs(mTrans.position.x - posStart.x);
        if (tempDist > rangerFire)
        {
            isFire = false;
            rig2d.velocity = Vector2.zero;
            mGameObj.SetActive(false);
        }
    }
}
