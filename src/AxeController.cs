/*
 * Sets up the axe character. InitFisrt creates fresh info and state parameters and adds an
 * AxeStateController, and the sound overrides play the axe's death sound and a metal hit sound.
 */
using UnityEngine;

public class AxeController : BaseCharacterController
{
    public AxeController()
    {

    }
    public override void InitFisrt()
    {
        isInitFirst = true;
        infoParameter = new CharacterInfoParameter();
        stateParameter = new CharacterStateParameter();
        stateController = mGameObj.AddComponent<AxeStateController>();
        stateController.InitConstant(this);
    }

    public override void SetSoundDie()
    {
        AudioAssistant.Shot(StringHelper.AXE_DIE_SOUND);
    }

    public override void SetSoundHurt()
    {
        AudioAssistant.Shot(StringHelper.BEATEN_METAL);
    }
}
