/*
 * Rogue character that sets up its state controller in InitFisrt. It overrides AddHP to give a
 * random dodge of incoming damage at one star level.
 */
using UnityEngine;

public class RoguesController : BaseCharacterController {

    private float rateUp;

 
    private int starActiveDodge = 4;

    public override void InitFisrt()
    {
        isInitFirst = true;
        infoParameter = new CharacterInfoParameter();
        stateParameter = new CharacterStateParameter();

        stateController = mGameObj.AddComponent<RoguesStateController>();
        stateController.InitConstant(this);

    }

    public override void AddHP(float quantity) {
       
        // Only damage (negative quantity) at exactly star 4 can be dodged. Healing, and any other
        // star level, passes straight to the base.
        if(quantity < 0 && infoParameter.star == starActiveDodge)
        {
            int randomValue = Random.Range(0, 101);
            rateUp          = GetRateUpSkillPassive(starActiveDodge - 1);
            // Rolls run from 0 to 100. With rateUp 20, rolls 0 to 19 dodge, which is 20 of 101
            // outcomes.
            if (randomValue < rateUp)
            {
                FunctionHelper.ShowDebugColorRed("Dodge");

                return;
            }
        }
        base.AddHP(quantity);
    }

    public override void SetSoundDie()
    {
        AudioAssistant.Shot(StringHelper.ROGUE_DIE_SOUND);
    }

    public override void SetSoundHurt()
    {
        AudioAssistant.Shot(StringHelper.BEATEN_NON_METAL);
    }
}
