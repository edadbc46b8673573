/*
 * Sets up the frozen king. InitFisrt creates its parameters, adds a FrozenKingStateController and
 * initialises the assigned FxS3StaticController, whose FX points serve as launch points for the
 * short attack's projectiles.
 */
using UnityEngine;

public class FrozenKingController : BaseCharacterController
{
    public FxS3StaticController objFxS3Static;

    public FrozenKingController()
    {

    }

    public override void InitFisrt()
    {
        isInitFirst = true;
        infoParameter = new CharacterInfoParameter();
        stateParameter = new CharacterStateParameter();
        stateController = mGameObj.AddComponent<FrozenKingStateController>();
        stateController.InitConstant(this);
        objFxS3Static.Init();
    }

    public override void SetSoundDie()
    {
        AudioAssistant.Shot(StringHelper.KING_FROZEN_DIE_SOUND);
    }
}
