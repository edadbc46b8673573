/*
 * The champion's projectile mirrors itself to face the firing direction before the base fire logic
 * runs. For LEFT it sets localScale.x to -1; otherwise it resets the scale to Vector3.one, so a
 * flip from an earlier LEFT shot does not carry over.
 */
using DG.Tweening;
using UnityEngine;

public class WeaponChampoin : BaseWeaponController {
    public WeaponChampoin() {
    }

    public override void StartFireWithEngleAndSpeed(Vector3 pos, int dir, float engle, float speed, BaseCharacterController characterController, float damage) {
        if (dir == DirectionCharacter.LEFT) {
            tempVector3 = Vector3.one;
            tempVector3.x = -1;
            mTrans.localScale = tempVector3;
        }
        else {
            tempVector3 = Vector3.one;
            mTrans.localScale = tempVector3;
        }
        base.StartFireWithEngleAndSpeed(pos, dir, engle, speed, characterController, damage);
    }
}
