/*
 * A projectile that disappears once it has travelled farther than its owner's rangerAttackLong
 * along x from its launch point.
 */
using DG.Tweening;
using UnityEngine;

public class BulletHunterController : BaseWeaponController
{
    Vector3 posStart = new Vector3(0, 0, 0);
    Vector3 posCurrent = new Vector3(0, 0, 0);

    protected override void Update()
    {
        if (!isFire)
        {
            return;
        }
        this.UpdateMove();
    }

    #region  MOVE
    public override void StartFireWithEngleAndSpeed(Vector3 pos, int dir, float engle,float speed,BaseCharacterController characterController, float damage)
    {
        // The start point is recorded before the base launch.
        posStart = pos;

        base.StartFireWithEngleAndSpeed(pos, dir, engle, speed, characterController, damage);
    }
    private void UpdateMove()
    {
        if (!isFire)
        {
            return;
        }
        posCurrent = mTrans.position;
        float dist = posCurrent.x - posStart.x;
        // Example: start x 2 and range 6: the projectile deactivates past x 8 or below x -4.
        if (Mathf.Abs(dist) > characterController.infoParameter.rangerAttackLong)
        {
            isFire = false;
            mGameObj.SetActive(false);
        }
    }
    #endregion
}
