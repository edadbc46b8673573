/*
 * Skeleton dagger that sets its body to Dynamic before handing the launch to the base
 * angle-and-speed fire.
 */
using UnityEngine;

public class DaggerSkeletonController : BaseWeaponController {
    public override void StartFireWithEngleAndSpeed(Vector3 pos, int dir, float engle, float speed, BaseCharacterController characterController, float damage)
    {
        rig2d.bodyType = RigidbodyType2D.Dynamic;
        base.StartFireWithEngleAndSpeed(pos, dir, engle, speed, characterController, damage);
    }
}
