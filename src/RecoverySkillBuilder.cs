using System.Collections.Generic;

/// <summary>
/// RECOVERY tower skill: every own unit on the field is healed to full.
/// </summary>
public class RecoverySkillBuilder : BaseSkillSpecialBuilder
{
    protected override void ActiveSkill()
    {
        AudioAssistant.Shot(StringHelper.MAGIC_RECOVERTY_ACTIVE);

        List<BaseCharacterController> listUnit = GetUnitsAlive(playerController);
        for (int i = 0; i < listUnit.Count; i++)
        {
            // Ice blocks are obstacles, not units.
            if (listUnit[i] is IceFrozenKing)
                continue;
            listUnit[i].RecoveryHP();
        }
    }
}
