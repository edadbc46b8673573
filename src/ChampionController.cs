/*
 * Sets up a champion character: its first initialisation attaches a ChampionStateController. It
 * holds the S3 and S2-preparation effect objects that AttackChampionState toggles. It also holds
 * the damage-reduction amount and duration that IntroChampion applies to allies.
 */
using DG.Tweening;
using UnityEngine;

public class ChampionController : BaseCharacterController {
    public GameObject objS3;
    public GameObject objFxPrepareS2;
    /// <summary>
    /// Passed with timeActiveReduceDamage to ActiveReduceDamage on every ally when the champion's
    /// intro starts.
    /// </summary>
    public float quantityReduceDamage = 0.2f;
    public float timeActiveReduceDamage = 1f;
    public ChampionController() {
    }

    public override void InitFisrt() {
        isInitFirst = true;
        infoParameter = new CharacterInfoParameter();
        stateParameter = new CharacterStateParameter();
        stateController = mGameObj.AddComponent<ChampionStateController>();
        stateController.InitConstant(this);
    }

    public override void SetSoundHurt() {
        AudioAssistant.Shot(StringHelper.BEATEN_METAL);
    }

    public override void SetSoundDie() {
        AudioAssistant.Shot(StringHelper.CHAMPION_DIE_SOUND);
    }

}
