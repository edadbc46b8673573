/*
 * The warrior's controller. Its AddHP filters incoming damage before the base applies it: first a
 * random dodge at exactly 4 stars, then a 1% reduction while the special is active. Positive
 * quantities pass through unchanged.
 */
using UnityEngine;

public class HumanWarriorController : BaseCharacterController
{
    private float rateUp;
    private int starActiveDodge = 4;
    private float rateReduceDame = 0.01f;

    #region Init
    public override void InitFisrt()
    {
        isInitFirst = true;
        infoParameter = new CharacterInfoParameter();
        stateParameter = new CharacterStateParameter();
        stateController = this.mGameObj.AddComponent<HumanWarriorStateController>();
        stateController.InitConstant(this);
    }
    #endregion

    #region Takedamage
    public override void AddHP(float quantity)
    {
        if(quantity < 0)
        {
            // The dodge roll applies only when star equals 4 exactly; a value from 0 to 100 below
            // rateUp ignores the whole hit.
            if(infoParameter.star == starActiveDodge)
            {
                int randomValue = Random.Range(0, 101);
                rateUp = this.GetRateUpSkillPassive(starActiveDodge - 1);
                if (randomValue < rateUp)
                {
                    FunctionHelper.ShowDebugColorRed("Dodge");
                    return;
                }
            }
        }
        if(stateParameter.isReduceDamage && quantity < 0)
        {
            // During the special only 1% of a damage is applied. Example: a -200 hit becomes -2.
            quantity *= rateReduceDame;
        }
        base.AddHP(quantity);
    }

    #endregion

    #region Sound
    public override void SetSoundDie()
    {
        AudioAssistant.Shot(StringHelper.WARRIOR_DIE_SOUND);
    }

    public override void SetSoundHurt()
    {
        AudioAssistant.Shot(StringHelper.BEATEN_METAL);
    }
    #endregion
}
