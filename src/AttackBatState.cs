/*
 * Defines the bat's attack actions: each attack plays its own sound on top of the inherited
 * behaviour. Long and special attacks fire a projectile taken from the object pool. Each
 * projectile leaves from the attack bone's current position, with a fixed angle and speed and the
 * matching damage value.
 */
using DG.Tweening;
using Spine;
using Spine.Unity;
using UnityEngine;

public class AttackBatState : AttackCharacterState {
    private Vector3 posFire = new Vector3(0, 0, 0);
    private float speedS1 = 7.5f;
    private float speedS3 = 7.5f;
    private float engleS1 = 330;
    private float engleS3 = 270;

    public AttackBatState() {
    }

    public override void AttackShort() {
        base.AttackShort();
        AudioAssistant.Shot(StringHelper.BAT_S1_SOUND);
    }

    public override void AttackLong() {
        base.AttackLong();
        AudioAssistant.Shot(StringHelper.BAT_S2_SOUND);
    }

    /// <summary>
    /// Reads the bone position at the moment the attack lands, so the projectile starts where the
    /// animation currently places the attack bone.
    /// </summary>
    protected override void AttackLongEnforce() {
        posFire = characterController.aniController.GetPosBoneAttack();
        BaseWeaponController weaponController = ObjectPoolManager.instance.SpawnWeapon(characterController.idCharacter);
        // Long shots use angle 330 and carry damageLong.
        weaponController.StartFireWithEngleAndSpeed(posFire, characterController.direction, engleS1, speedS1, characterController, characterController.infoParameter.damageLong);
    }

    public override void AttackSpecial() {
        base.AttackSpecial();
        AudioAssistant.Shot(StringHelper.BAT_S3_SOUND);
    }

    protected override void AttackSpecialEnforce() {
        posFire = characterController.aniController.GetPosBoneAttack();
        BaseWeaponController weaponController = ObjectPoolManager.instance.SpawnWeapon(characterController.idCharacter);

        // Special shots differ from long shots in angle (270) and damage (damageSpecial); the
        // speed value passed is speedS1.
        weaponController.StartFireWithEngleAndSpeed(posFire, characterController.direction, engleS3, speedS1, characterController, characterController.infoParameter.damageSpecial);
    }
}
