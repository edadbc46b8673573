/*
 * Sets up the Arcane Mage. InitFisrt creates fresh parameter objects and attaches its state
 * controller, and the sound overrides pick the die and hurt clips.
 */
using UnityEngine;

public class ArcaneMageController : BaseCharacterController
{
    public override void InitFisrt()
    {
        isInitFirst = true;
        infoParameter = new CharacterInfoParameter();
        stateParameter = new CharacterStateParameter();
        stateController = mGameObj.AddComponent<ArcaneMageStateController>();
        stateController.InitConstant(this);
    }

    public override void SetSoundDie()
    {
        AudioAssistant.Shot(StringHelper.ARCANEMAGE_DIE_SOUND);
    }

    public override void SetSoundHurt()
    {
        AudioAssistant.Shot(StringHelper.BEATEN_NON_METAL);
    }
}
