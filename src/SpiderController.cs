/*
 * Spider character with its own HP rule and a death effect: when a spider of star 4 or more dies,
 * every character on its team with the same idCharacter gets a swarm attack speed boost, once per
 * activation.
 */
using UnityEngine;

public class SpiderController : BaseCharacterController
{
    /// <summary>
    /// Set when the boost first triggers so it runs once; cleared in OnDisable so a reused spider
    /// can trigger it again.
    /// </summary>
    private bool isActiveSwarmsAttack;
    private int starSwarmsAttack = 4;
    /// <summary>
    /// Read by the toxic weapon's damage over time: 3 seconds in total, one tick every 0.4 seconds.
    /// </summary>
    public float totalTimeTakeDamage = 3f;
    public float distTimeTakeDamage = 0.4f;

    public override void InitFisrt()
    {
        isInitFirst = true;
        infoParameter = new CharacterInfoParameter();
        stateParameter = new CharacterStateParameter();
        stateController = mGameObj.AddComponent<SpiderStateController>();
        stateController.InitConstant(this);
    }

    public override void AddHP(float quantity)
    {

        // An invulnerable spider ignores every change, heals included.
        if (stateParameter.isNeverDie)
        {
            return;
        }
        if (infoParameter.rateReduceDamage > 0 && quantity < 0)
        {
            // Only damage is reduced: -100 with a rate of 0.25 becomes -75.
            quantity = quantity - quantity * infoParameter.rateReduceDamage;
        }
        infoParameter.hp += quantity;
        publicInfo.SetViewProcessHp(infoParameter.hpMax, infoParameter.hp);
        if (infoParameter.hp <= 0)
        {
            characterBehaviorController.SetDie();
            ActiveSwarmsAttack();
            SetSoundDie();
        }
        if (quantity < 0)
        {
            // The popup shows the amount after reduction, and only for damage.
            EventGamePlayManager.instance.sendShowTakeDamage.Invoke(quantity, TypeTakeDamgeColor.CRITCAL, publicInfo.objAllHp.transform.position);
        }
    }

    private void ActiveSwarmsAttack()
    {
        if (infoParameter.star < starSwarmsAttack || isActiveSwarmsAttack) return;
        isActiveSwarmsAttack = true;
        for (int i = 0; i < playerController.listCharacter.Count; i++)
        {
            if (playerController.listCharacter[i].idCharacter == idCharacter)
            {
                playerController.listCharacter[i].SwarmsAttackSpeed(GetRateUpSkillPassive(starSwarmsAttack));
            }
        }
    }

    public override void OnDisable()
    {
        base.OnDisable();
        isActiveSwarmsAttack = false;
    }

    public override void SetSoundHurt()
    {
        AudioAssistant.Shot(StringHelper.BEATEN_NON_METAL);
    }

    public override void SetSoundDie()
    {
        AudioAssistant.Shot(StringHelper.SPIDER_DIE_SOUND);
    }
}
