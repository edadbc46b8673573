/*
 * A pooled projectile that moves as a kinematic body and hides itself once it has travelled
 * farther along x from its launch point than its owner's short attack range.
 */
using UnityEngine;

public class WeaponSkyMage : BaseWeaponController {

    private Vector3 posStart = new Vector3(0, 0, 0);
    private Vector3 posCurrent = new Vector3(0, 0, 0);

    #region Start Variable
    protected override void Update()
    {
        base.Update();
        if (!isFire)
        {
            return;
        }
        UpdateMove();
    }
    #endregion

    private void UpdateMove()
    {
        posCurrent = mTrans.position;
        float dis = posCurrent.x - posStart.x;
        // Example: with rangerAttackShort 2, a shot launched at x 0 is hidden once it passes x 2
        // or x -2.
        if (Mathf.Abs(dis) > characterController.infoParameter.rangerAttackShort)
        {
            isFire = false;
            mGameObj.SetActive(false);
        }
    }

    public override void StartFireWithEngleAndSpeed(Vector3 pos, int dir, float engle, float speed, BaseCharacterController characterController, float damage)
    {
        
        // The start point is saved before the base launch so UpdateMove measures distance from it.
        posStart = pos;
        base.StartFireWithEngleAndSpeed(pos, dir, engle, speed, characterController, damage);
        // Made kinematic after the base call, so gravity no longer acts on it.
        rig2d.bodyType = RigidbodyType2D.Kinematic;
    }
}
