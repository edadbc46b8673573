/*
 * The dwarf hunter's character controller. It builds its state controller and plays its sounds. At
 * 4 stars or more, it adds a strength aura through the player's skillAuraController and removes
 * the aura when the object is disabled.
 */
using UnityEngine;

public class DwaftHumterController : BaseCharacterController
{
    /// <summary>
    /// Effect object shown by AttackDwaftHumterState; it is hidden whenever this object is enabled.
    /// </summary>
    public GameObject objFxS3;
    private float rateUp;
    private int starActiveStrengAura = 4;

    public override void OnDisable()
    {
        base.OnDisable();
        SetStopSkillPassiveStrengAura();
    }

    private void OnEnable()
    {
        objFxS3.SetActive(false);
    }

    #region Khởi tạo ban đầu
    public override void InitFisrt()
    {
        isInitFirst = true;
        infoParameter = new CharacterInfoParameter();
        stateParameter = new CharacterStateParameter();
        stateController = this.mGameObj.AddComponent<DwaftHumterStateController>();
        stateController.InitConstant(this);
    }
    #endregion


    #region Buff skill pasivve
    public override void SetSkillPassiveStrengAura()
    {
        if (infoParameter.star >= starActiveStrengAura)
        {
            playerController.skillAuraController.ActiveStrengAura(idCharacter, GetRateUpStreng());
        }
    }
    private float GetRateUpStreng()
    {
        // Takes the base value from the star-4 bonus entry and raises it by the level bonus rate.
        // Example: parameter 10 and rate 0.2 give 12.
        rateUp = dataCharacter.listBonousActiveSkills[starActiveStrengAura - 1].parameter;
        float rate = DataController.Instance.GetRateBonusLevelSkill(infoParameter.levelSkills[starActiveStrengAura - 1]);
        rateUp += rateUp * rate;
        return rateUp;
    }
    public override void SetStopSkillPassiveStrengAura()
    {
        // Skips removal for a controller that was never initialised.
        if (!isInit)
        {
            return;
        }
        if (infoParameter.star >= starActiveStrengAura)
        {
            // The rate is recomputed here, so it matches the activation value only while star and
            // skill level are unchanged.
            playerController.skillAuraController.DisableStrengAura(idCharacter, GetRateUpStreng());
        }
    }
    #endregion

    #region Sound 
    public override void SetSoundDie()
    {
        AudioAssistant.Shot(StringHelper.HUNTER_DIE_SOUND);
    }

    public override void SetSoundHurt()
    {
        AudioAssistant.Shot(StringHelper.BEATEN_NON_METAL);
    }
    #endregion
}
