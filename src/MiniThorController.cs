/*
 * Mini thor setup: fresh parameter objects, a MiniThorStateController component, then
 * InitConstant; hurt plays the metal hit sound and death plays the mini thor sound.
 */
using UnityEngine;

public class MiniThorController : BaseCharacterController
{
    public override void InitFisrt()
    {
        isInitFirst = true;
        infoParameter = new CharacterInfoParameter();
        stateParameter = new CharacterStateParameter();
        stateController = mGameObj.AddComponent<MiniThorStateController>();
        stateController.InitConstant(this);
    }

    public override void SetSoundHurt()
    {
        AudioAssistant.Shot(StringHelper.BEATEN_METAL);
    }

    public override void SetSoundDie()
    {
        AudioAssistant.Shot(StringHelper.MINITHOR_DIE_SOUND);
    }
}
