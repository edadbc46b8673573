/*
 * Handles the Wolf Knight's health. AddHP scales incoming damage by rateReduceDamage and updates
 * the HP bar and hurt feedback. At zero HP it calls ActiveRebornSkill, which revives the knight
 * once at star 4 and otherwise triggers death; OnDisable re-arms the revive.
 */
using UnityEngine;

public class WolfKnightController : BaseCharacterController
{
    private bool isActiveSkillReborn;
    private int starSkillReborn = 4;
    public override void InitFisrt()
    {
        isInitFirst = true;
        infoParameter = new CharacterInfoParameter();
        stateParameter = new CharacterStateParameter();
        stateController = mGameObj.AddComponent<WolfKnightStateController>();
        stateController.InitConstant(this);
    }

    public override void AddHP(float quantity)
    {
        if (stateParameter.isNeverDie)
        {
            return;
        }

        //Resistance rate reduce damge
        if(infoParameter.rateReduceDamage > 0 && quantity < 0)
        {
            // For example, quantity -100 with a rate of 0.25 becomes -100 - (-25) = -75. Healing
            // is never scaled.
            quantity -= quantity * infoParameter.rateReduceDamage;
        }

        infoParameter.hp += quantity;
        publicInfo.SetViewProcessHp(infoParameter.hpMax, infoParameter.hp);
        // Hurt feedback plays only when the knight survives the hit; lethal hits go to the revive
        // check instead.
        if (quantity < 0 && infoParameter.hp > 0)
        {
            aniController.SetHurt();
            SetSoundHurt();
        }

        if (infoParameter.hp <= 0)
        {
            ActiveRebornSkill();
            return;
        }
    }

    public override void SetSoundHurt()
    {
        AudioAssistant.Shot(StringHelper.BEATEN_METAL);
    }

    private void ActiveRebornSkill()
    {
        if (!isActiveSkillReborn && infoParameter.star == starSkillReborn)
        {
            // For example, hpMax 1000 and a passive rate of 30 give hp 300. isActiveSkillReborn
            // limits this to one revive per enable.
            infoParameter.hp = infoParameter.hpMax * (GetRateUpSkillPassive(starSkillReborn) / 100f);
            publicInfo.SetViewProcessHp(infoParameter.hpMax, infoParameter.hp);
            isActiveSkillReborn = true;
        }
        else
        {
            characterBehaviorController.SetDie();
            SetSoundDie();
        }
    }

    public override void SetSoundDie()
    {
        AudioAssistant.Shot(StringHelper.WOFT_KNIGHT_DIE_SOUND);
    }

    public override void OnDisable()
    {
        base.OnDisable();
        isActiveSkillReborn = false;
    }
}
