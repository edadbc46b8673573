/*
 * Sets up a spear girl character and drives her passive strength aura. Once her star reaches 4,
 * the aura is activated on the owning player's aura controller with a rate from her bonus skill
 * data. When she is disabled it is turned off again with a rate computed the same way. She also
 * supplies her die and hurt sounds.
 */
using UnityEngine;
using Spine;

public class SpearGirlController : BaseCharacterController {

    private float rateUp;

    #region Variable
    private int starActiveStrengAura = 4;
    #endregion

    #region OnDisable 
    public override void OnDisable()
    {
        base.OnDisable();

        SetStopSkillPassiveStrengAura();
    }
    #endregion

    #region Init Game
    public override void InitFisrt()
    {
        isInitFirst = true;
        infoParameter = new CharacterInfoParameter();
        stateParameter = new CharacterStateParameter();

        stateController = mGameObj.AddComponent<SpearGirlStateController>();
        stateController.InitConstant(this);
    }
    #endregion

    #region Set Skill Passive
    public override void SetSkillPassiveStrengAura(){
        if (infoParameter.star >= starActiveStrengAura)
        {
            playerController.skillAuraController.ActiveStrengAura(idCharacter, GetRateUpStreng());
        }
    }

    private float GetRateUpStreng()
    {
        // Example: a parameter of 0.2 with a level bonus rate of 0.5 gives 0.2 + 0.2 × 0.5 = 0.3.
        // Index 3 is the aura's star 4 minus one.
        rateUp = dataCharacter.listBonousActiveSkills[starActiveStrengAura - 1].parameter;
        float rateEnhance = DataController.Instance.GetRateBonusLevelSkill(infoParameter.levelSkills[starActiveStrengAura - 1]);
        rateUp += rateUp * rateEnhance;
        return rateUp;
    }

    public override void SetStopSkillPassiveStrengAura(){

        // OnDisable calls this too; nothing happens until isInit is set.
        if (!isInit)
        {
            return;
        }

        if(infoParameter.star >= starActiveStrengAura)
        {
            // The rate is recomputed from the same data and skill level, so it matches the
            // activation value only if neither has changed.
            playerController.skillAuraController.DisableStrengAura(idCharacter, GetRateUpStreng());
        }

    }
    #endregion

    #region Sound (SetSound)
    public override void SetSoundDie()
    {
        AudioAssistant.Shot(StringHelper.SPEAR_DIE_SOUND);
    }

    public override void SetSoundHurt()
    {
        AudioAssistant.Shot(StringHelper.BEATEN_NON_METAL);
    }
    #endregion

}
