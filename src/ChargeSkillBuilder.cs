using System.Collections.Generic;

/// <summary>
/// CHARGE tower skill: every own unit on the field has its special ready at once.
/// </summary>
public class ChargeSkillBuilder : BaseSkillSpecialBuilder
{
    protected override void ActiveSkill()
    {
        AudioAssistant.Shot(StringHelper.MAGIC_CHARGE_ACTIVE);

        List<BaseCharacterController> listUnit = GetUnitsAlive(playerController);
        for (int i = 0; i < listUnit.Count; i++)
        {
            // Ice blocks have no special.
            if (listUnit[i] is IceFrozenKing)
                continue;
            listUnit[i].ChargeFullTimeSkillSpecial();
        }
    }
}
