/*
 * Fires the Arcane Mage's projectiles from the attack bone. Short and long attacks each spawn one
 * weapon at engleS1 and speedS1 with short damage. The special spawns three with special damage,
 * one per Spine event, at the angles in engleFireSkillSpecial. The attack methods play sounds on
 * top of the base behaviour, and HandleEventAni launches the projectiles when animation events
 * arrive.
 */
using UnityEngine;

public class AttackArcaneMageState : AttackCharacterState
{
    private float engleS1 = 330;
    private float speedS1 = 4;

    private Vector3 posFire = new Vector3(0, 0, 0);

    private int numberFire = 3;
    /// <summary>
    /// Index 0 is used on the main attack event, 1 on the second repeat event and 2 on the third,
    /// so the burst fires at 330, then 345, then 315.
    /// </summary>
    private int[] engleFireSkillSpecial = new int[] { 330, 345, 315 };

    public override void Init(BaseCharacterController controller)
    {
        base.Init(controller);
    }

    public override void AttackShort()
    {
        base.AttackShort();
        AudioAssistant.Shot(StringHelper.ARCANEMAGE_S1_SOUND);
    }

    protected override void AttackShortEnforce()
    {
        // The spawn point is read at event time, so the projectile leaves from the bone's current
        // position.
        posFire = characterController.aniController.GetPosBoneAttack();
        //Fire
        BaseWeaponController weaponController = ObjectPoolManager.instance.SpawnWeapon(characterController.idCharacter);
        weaponController.StartFireWithEngleAndSpeed(posFire,
                    characterController.direction, engleS1, speedS1, characterController, characterController.infoParameter.damageShort);
    }

    public override void AttackLong()
    {
        base.AttackLong();
        AudioAssistant.Shot(StringHelper.ARCANEMAGE_S1_SOUND);
    }

    protected override void AttackLongEnforce()
    {
        BaseWeaponController weaponController = ObjectPoolManager.instance.SpawnWeapon(characterController.idCharacter);
        // Unlike the short path, the weapon is spawned before the bone position is read. Both
        // paths then pass the same values.
        posFire = characterController.aniController.GetPosBoneAttack();
        weaponController.StartFireWithEngleAndSpeed(posFire,
                    characterController.direction, engleS1, speedS1, characterController, characterController.infoParameter.damageShort);
    }

    public override void AttackSpecial()
    {
        base.AttackSpecial();
        AudioAssistant.Shot(StringHelper.ARCANEMAGE_S3_SOUND);
    }

    protected override void AttackSpecialEnforce()
    {
        FunctionHelper.ShowDebugColorRed("Attack Special1");
        //Fire Now
        BaseWeaponController weaponController = ObjectPoolManager.instance.SpawnWeapon(characterController.idCharacter);
        posFire = characterController.aniController.GetPosBoneAttack();
        weaponController.StartFireWithEngleAndSpeed(posFire,
                    characterController.direction, engleFireSkillSpecial[0], speedS1, characterController, characterController.infoParameter.damageSpecial);
    }

    /// <summary>
    /// Second bolt of the special burst, using angle index 1 and special damage.
    /// </summary>
    private void AttackRepeatTow()
    {
        FunctionHelper.ShowDebugColorRed("Attack Special2");
        BaseWeaponController weaponController = ObjectPoolManager.instance.SpawnWeapon(characterController.idCharacter);
        posFire = characterController.aniController.GetPosBoneAttack();
        weaponController.StartFireWithEngleAndSpeed(posFire,
                    characterController.direction, engleFireSkillSpecial[1], speedS1, characterController, characterController.infoParameter.damageSpecial);
    }

    private void AttackRepeatThree()
    {
        FunctionHelper.ShowDebugColorRed("Attack Special3");
        BaseWeaponController weaponController = ObjectPoolManager.instance.SpawnWeapon(characterController.idCharacter);
        posFire = characterController.aniController.GetPosBoneAttack();
        weaponController.StartFireWithEngleAndSpeed(posFire,
                    characterController.direction, engleFireSkillSpecial[2], speedS1, characterController, characterController.infoParameter.damageSpecial);
    }

    protected override void HandleEventAni(Spine.TrackEntry entry, Spine.Event e)
    {
        // nameAttack marks the main hit frame. typeAttack picks which enforce method fires, and
        // values outside the three cases do nothing.
        if (e.Data.Name == nameAttack)
        {
            switch (typeAttack)
            {
                case (int)TypeAttack.ATTACK_SHORT: AttackShortEnforce(); break;
                case (int)TypeAttack.ATTACK_LONG: AttackLongEnforce(); break;
                case (int)TypeAttack.ATTACK_SPECIAL: AttackSpecialEnforce(); break;
            }
        }
        else if (e.data.name == StringHelper.EVENT_REPEAT_ATTACK2)
        {
            // The second and third special bolts come from separate animation events, so each
            // fires at its own frame rather than all at once.
            AttackRepeatTow();
        }
        else if (e.data.name == StringHelper.EVENT_REPEAT_ATTACK3)
        {
            AttackRepeatThree();
        }
    }
}
