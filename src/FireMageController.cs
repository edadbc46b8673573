/*
 * The fire mage's controller. InitFisrt marks initialisation, creates fresh parameter objects and
 * attaches a FireMageStateController that receives this controller. It also picks the hurt and
 * death sounds.
 */
using UnityEngine;

public class FireMageController : BaseCharacterController
{
    #region Init
    public override void InitFisrt()
    {
        isInitFirst = true;
        infoParameter = new CharacterInfoParameter();
        stateParameter = new CharacterStateParameter();
        stateController = this.mGameObj.AddComponent<FireMageStateController>();
        stateController.InitConstant(this);
    }

    #endregion

    #region Sound
    public override void SetSoundHurt()
    {
        AudioAssistant.Shot(StringHelper.BEATEN_NON_METAL);
    }

    public override void SetSoundDie()
    {
        AudioAssistant.Shot(StringHelper.FIRE_MAGE_DIE_SOUND);
    }
    #endregion
}
