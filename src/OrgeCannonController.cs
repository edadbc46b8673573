/*
 * The cannon unit's controller. InitFisrt creates fresh parameter objects and attaches an
 * OrgeCannonStateController initialised with this controller. It also picks metal hurt and death
 * sounds.
 */
using UnityEngine;

public class OrgeCannonController : BaseCharacterController
{
    #region Init
    public override void InitFisrt()
    {
        isInitFirst = true;
        this.infoParameter = new CharacterInfoParameter();
        this.stateParameter = new CharacterStateParameter();
        this.stateController = this.mGameObj.AddComponent<OrgeCannonStateController>();
        this.stateController.InitConstant(this);
    }
    #endregion

    #region Sound
    public override void SetSoundHurt()
    {
        AudioAssistant.Shot(StringHelper.BEATEN_METAL);
    }

    public override void SetSoundDie()
    {
        AudioAssistant.Shot(StringHelper.ORGE_DIE_SOUND);
    }
    #endregion
}
