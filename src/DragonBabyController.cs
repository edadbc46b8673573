/*
 * Sets up a baby dragon character. The first initialisation attaches a DragonBabyStateController.
 * Enabling the object hides the S3 effect and runs the passive aura check, which returns early
 * until the character is initialised. Death and hurt sounds are its own.
 */
using Spine.Unity;
using UnityEngine;

public class DragonBabyController : BaseCharacterController {

    //=========== AURA DRAGON
    private int startAuraStreng = 1;

    //================= ATTACK
    public GameObject objFxs3;

    public DragonBabyController() {
    }

    private void OnEnable() {
        // Runs on every enable, so the effect starts hidden each time the object is reused.
        objFxs3.SetActive(false);
        CheckPassiveAura();
    }

    public override void InitFisrt() {
        isInitFirst = true;
        infoParameter = new CharacterInfoParameter();
        stateParameter = new CharacterStateParameter();
        stateController = mGameObj.AddComponent<DragonBabyStateController>();
        stateController.InitConstant(this);
    }

    private void CheckPassiveAura() {
        if (!isInit) {
            return;
        }
    }

    public override void SetSoundDie() {
        AudioAssistant.Shot(StringHelper.BABY_DRAGON_DIE_SOUND);
    }

    public override void SetSoundHurt() {
        AudioAssistant.Shot(StringHelper.BEATEN_NON_METAL);
    }
}
