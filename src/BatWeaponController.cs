/*
 * A bat projectile that adds nothing beyond BaseWeaponController.
 */
using DG.Tweening;
using UnityEngine;

public class BatWeaponController : BaseWeaponController {
    public BatWeaponController() {
    }
}
