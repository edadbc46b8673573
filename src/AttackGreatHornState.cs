/*
 * Great horn attack state: plays the tauren sound for short and special attacks and, when a
 * special lands, starts the horn weapon's sweep through the owning GreatHornController.
 */
using UnityEngine;

public class AttackGreatHornState : AttackCharacterState
{
    private GreatHornController greatHornController;

    public override void AttackShort()
    {
        base.AttackShort();
        AudioAssistant.Shot(StringHelper.TAUREN_S1_SOUND);
    }

    public override void AttackSpecial()
    {
        base.AttackSpecial();
        AudioAssistant.Shot(StringHelper.TAUREN_S3_SOUND);
    }

    protected override void AttackSpecialEnforce()
    {
        base.AttackSpecialEnforce();
        // Cached on first use; the owner must be a GreatHornController.
        if (greatHornController == null) greatHornController = (GreatHornController)characterController;
        greatHornController.weaponGreatHornController.OnAttackSpecial();
    }
}
