/*
 * Sets up the Bomber. InitFisrt builds fresh parameters and attaches the Bomber state controller,
 * and only the hurt sound is overridden, using the non-metal clip.
 */
using UnityEngine;

public class BomberController : BaseCharacterController
{
    public override void InitFisrt()
    {
        isInitFirst = true;
        infoParameter = new CharacterInfoParameter();
        stateParameter = new CharacterStateParameter();
        stateController = mGameObj.AddComponent<BomberStateController>();
        stateController.InitConstant(this);
    }

    public override void SetSoundHurt()
    {
        AudioAssistant.Shot(StringHelper.BEATEN_NON_METAL);
    }
}
