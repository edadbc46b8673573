/*
 * Great horn character setup: creates fresh parameter objects, attaches its state controller, and
 * binds the horn weapon to this controller so its hits know their owner.
 */
using UnityEngine;

public class GreatHornController : BaseCharacterController
{
    public WeaponGreatHornController weaponGreatHornController;

    public override void InitFisrt()
    {
        isInitFirst = true;
        infoParameter = new CharacterInfoParameter();
        stateParameter = new CharacterStateParameter();
        stateController = mGameObj.AddComponent<GreatHornStateController>();
        stateController.InitConstant(this);
        // Must run before any special, since the weapon reads the owner's damage and team.
        weaponGreatHornController.Init(this);
    }

    public override void SetSoundHurt()
    {
        AudioAssistant.Shot(StringHelper.BEATEN_NON_METAL);
    }

    public override void SetSoundDie()
    {
        AudioAssistant.Shot(StringHelper.TAUREN_DIE_SOUND);
    }
}
