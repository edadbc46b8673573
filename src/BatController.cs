/*
 * Sets up a bat character. The first initialisation creates fresh info and state parameters, then
 * attaches a BatStateController. That controller supplies the bat's intro, movement, attack states
 * and attack decision. The bat also has its own death and non-metal hurt sounds.
 */
using DG.Tweening;
using Spine.Unity;
using TMPro;
using UnityEngine;

public class BatController : BaseCharacterController {
    public BatController() {
    }

    public override void InitFisrt() {
        isInitFirst = true;
        infoParameter = new CharacterInfoParameter();
        stateParameter = new CharacterStateParameter();

        // The state controller is added as a component and handed this controller through
        // InitConstant.
        stateController = mGameObj.AddComponent<BatStateController>();
        stateController.InitConstant(this);
    }

    public override void SetSoundDie() {
        AudioAssistant.Shot(StringHelper.BAT_DIE_SOUND);
    }

    public override void SetSoundHurt() {
        AudioAssistant.Shot(StringHelper.BEATEN_NON_METAL);
    }
}
