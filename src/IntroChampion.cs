/*
 * Runs the champion's intro: it clears the skeleton, plays the buff animation and waits that
 * animation's length before switching to movement toward the tower. On start it also grants damage
 * reduction to every character on its own player's list. The appearance sound plays only for the
 * player with StringHelper.ID_PLAYER. The base StartState is not called.
 */
using System.Collections;
using Sirenix.OdinInspector;
using UnityEngine;

public class IntroChampion : IntroStateCharacter {
    private ChampionController championController;
    private string strAniBuff = "buff";

    public IntroChampion() {
    }

    public override void StartState() {
        characterController.aniController.aniSkeleton.ClearState();
        characterController.aniController.PlayAnim(strAniBuff, false);

        // StartCoroutine runs the coroutine up to its first yield at once, so timeIntro is read
        // right after the buff animation has started.
        StartCoroutine(ChangeStateMoveToTower());

        if (championController == null) {
            championController = (ChampionController)characterController;
        }

        // Uses playerController, the champion's own side, not playerControllerOther.
        for (int i = 0; i < characterController.playerController.listCharacter.Count; i++) {
            characterController.playerController.listCharacter[i].characterBehaviorController.ActiveReduceDamage(characterController.idCharacter,
                championController.quantityReduceDamage, championController.timeActiveReduceDamage);
        }
        if (characterController.idPlayer != StringHelper.ID_PLAYER) {
            return;
        }

        AudioAssistant.Shot(StringHelper.CHAMPION_APPEAR_SOUND);
    }

    protected override IEnumerator ChangeStateMoveToTower() {
        timeIntro = characterController.aniController.GetTimeAniCurrent();
        FunctionHelper.ShowDebugColor(timeIntro);
        yield return new WaitForSeconds(timeIntro);
        // Moves on only after the full buff animation has played.
        stateController.TransitionToState(stateController.moveToTowerState);
    }
}
