/*
 * A poison bullet that flies straight. On its first enemy hit it stops, shows its effect and deals
 * damage: over time to a character, or in one lump to a tower. Fire must be called before any
 * collision counts, because both handlers ignore hits while isFire is false.
 */
using UnityEngine;

public class BulletSpiderGreen : BaseWeaponController
{
    /// <summary>
    /// Always 0, so the bullet flies level.
    /// </summary>
    private float engle = 0;
    private float totalTimeTakeDamager;
    private float distTimeTakeDamage;
    public BulletSpiderGreen()
    {

    }

    public void Fire(
        BaseCharacterController characterController, Vector3 pos, float speed, int dir,
        float timeTakeDamager, float distTimeTakeDamage,
        float damage)
    {
        damageCurrent = damage;
        currentEngle = engle;
        currentSpeed = speed;

        totalTimeTakeDamager = timeTakeDamager;
        this.distTimeTakeDamage = distTimeTakeDamage;

        this.characterController = characterController;
        isFire = true;
        mTrans.position = pos;
        mGameObj.SetActive(true);
        box2D.enabled = true;
        // With engle 0 this is (1, 0). dir LEFT keeps +1 and any other dir turns it to -1, so the
        // bullet moves sideways at speed in that direction.
        this.dirArrow.x = Mathf.Cos(Mathf.Deg2Rad * engle);
        this.dirArrow.y = Mathf.Sin(Mathf.Deg2Rad * engle);
        this.dirArrow.z = 0;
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

    public override void ColliderTargetCharacter(GameObject gameobj)
    {
        if (isFire == false)
        {
            return;
        }

        BaseCharacterController bc = gameobj.GetComponent<BaseCharacterController>();
        // Own-side characters are passed through without ending the shot.
        if (bc != null && bc.idPlayer == characterController.idPlayer)
        {
            return;
        }

        box2D.enabled = false;
        isFire = false;

        ShowFx();

        // A collider without a character controller still ends the shot, but deals no damage.
        if (bc == null)
        {
            return;
        }
        bc.TakeDamageOverTime(
            totalTimeTakeDamager,
            distTimeTakeDamage,
            damageCurrent);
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
        ShowFx();

        if (objFxCollider != null)
        {
            objFxCollider.SetActive(true);
        }

        if (tc == null)
        {
            return;
        }

        // Towers get the whole damage-over-time total at once. Example: damage 10, 5 seconds total
        // at one tick every 0.625 seconds, gives 10 × 8 = 80 HP.
        tc.AddHp(-damageCurrent * (totalTimeTakeDamager / distTimeTakeDamage));
    }
}
