/*
 * Plays the skeleton's attack sounds and fires volleys of pooled weapons from the attack bone at
 * 65 degrees. The long attack throws two weapons and the special three. Each volley's speed is
 * computed for that attack's range and drops by 0.5 for every later throw. Each weapon carries the
 * matching damage value.
 */
using UnityEngine;

public class AttackSkeletonState : AttackCharacterState {

    private float speedWeapon = 7;
    private float engleWeapon = 65;
    private float detalOffset = 0.5f;
    private float gravity     = 9.8f;

    private int numberAttackLong    = 2;
    private int numberAttackSpecial = 3;

    public override void Init(BaseCharacterController characterController)
    {
        base.Init(characterController);
    }

    public override void AttackShort()
    {
        base.AttackShort();
        AudioAssistant.Shot(StringHelper.SKELETON_S1_SOUND);
    }

    public override void AttackLong()
    {
        base.AttackLong();
        AudioAssistant.Shot(StringHelper.SKELETON_S2_SOUND);
    }
    protected override void AttackLongEnforce()
    {
        BaseWeaponController weaponController;
        float distW = characterController.infoParameter.rangerAttackLong;
        // Recomputed on every volley from the current long range, overwriting the shared
        // speedWeapon field.
        speedWeapon = GetSpeedWithDistAndAngle(distW, engleWeapon, gravity);
        for(int i = 0; i < numberAttackLong; i++)
        {
            weaponController = ObjectPoolManager.instance.SpawnWeapon(characterController.idCharacter);
            // The two throws go out at speeds s and s - 0.5.
            weaponController.StartFireWithEngleAndSpeed(characterController.aniController.GetPosBoneAttack(),
                characterController.direction, engleWeapon, speedWeapon - i*detalOffset, characterController, characterController.infoParameter.damageLong);
        }
    }

    public override void AttackSpecial()
    {
        // Here the sound plays before the base call, the reverse of the other attacks.
        AudioAssistant.Shot(StringHelper.SKELETON_S3_SOUND);
        base.AttackSpecial();
    }

    protected override void AttackSpecialEnforce()
    {
        BaseWeaponController  weaponController;
        float distW = characterController.infoParameter.rangerAttackSpecial;
        speedWeapon = GetSpeedWithDistAndAngle(distW, engleWeapon, gravity);
        for(int i = 0; i < numberAttackSpecial; i++)
        {
            weaponController = ObjectPoolManager.instance.SpawnWeapon(characterController.idCharacter);
            // Example: a computed speed of 7 gives throws at 7, 6.5 and 6.
            weaponController.StartFireWithEngleAndSpeed(characterController.aniController.GetPosBoneAttack(),
                characterController.direction, engleWeapon, speedWeapon - i*detalOffset, characterController, characterController.infoParameter.damageSpecial);
        }
    }

}
