/*
 * Calls AddHP(-damage) on each unit GetUnitsAlive returns for GetPlayerOther(), then plays the die
 * sound once if any of them ends at zero hp or below.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// FIRE tower skill: every enemy unit on the field takes damage.
/// </summary>
public class SkillFireBuilder : BaseSkillSpecialBuilder
{
    public float damage = 300f;

    protected override void ActiveSkill()
    {
        AudioAssistant.Shot(StringHelper.MAGIC_ATTACK_ACTIVE);

        bool isAnyDie = false;
        List<BaseCharacterController> listEnemy = GetUnitsAlive(GetPlayerOther());
        for (int i = 0; i < listEnemy.Count; i++)
        {
            listEnemy[i].AddHP(-damage);
            // A single flag, so several kills in one cast still play only one die sound.
            if (listEnemy[i].infoParameter.hp <= 0)
                isAnyDie = true;
        }

        if (isAnyDie)
            AudioAssistant.Shot(StringHelper.MAGIC_ATTACK_DIE);
    }
}
