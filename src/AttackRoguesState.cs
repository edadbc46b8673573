/*
 * Plays the rogue's attack sounds. For the special, it throws two pooled weapons from the attack
 * bone at a fixed 65-degree angle. The launch speed is recomputed each time from
 * rangerAttackSpecial and gravity, and the second throw is 0.5 slower.
 */
using UnityEngine;

public class AttackRoguesState : AttackCharacterState {

    private float speedWeapon = 7;
    private float engleWeapon = 65;
    private float gravity = 9.8f;
    private float detalSpeed = 0.5f;

    public override void AttackShort()
    {
        base.AttackShort();
        AudioAssistant.Shot(StringHelper.ROGUE_S1_SOUND);

    }

    public override void AttackSpecial()
    {
        base.AttackSpecial();
        AudioAssistant.Shot(StringHelper.ROGUE_S3_SOUND);

    }

    protected override void AttackSpecialEnforce()
    {
        // Speed for the special range at this angle; it replaces the field's starting value of 7.
        speedWeapon = GetSpeedWithDistAndAngle(characterController.infoParameter.rangerAttackSpecial, engleWeapon, gravity);
        BaseWeaponController weaponController;
        weaponController = ObjectPoolManager.instance.SpawnWeapon(characterController.idCharacter);
        weaponController.StartFireWithEngleAndSpeed(characterController.aniController.GetPosBoneAttack(),
            characterController.direction, engleWeapon, speedWeapon, characterController, characterController.infoParameter.damageSpecial);
        
        // A second weapon from the pool, launched detalSpeed slower with the same damage.
        weaponController = ObjectPoolManager.instance.SpawnWeapon(characterController.idCharacter);
        weaponController.StartFireWithEngleAndSpeed(characterController.aniController.GetPosBoneAttack(),
            characterController.direction, engleWeapon, speedWeapon - detalSpeed, characterController, characterController.infoParameter.damageSpecial);
    }

}
