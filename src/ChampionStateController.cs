/*
 * Builds the champion's state set: IntroChampion, generic movement toward the tower, and
 * AttackChampionState. Attack choice comes from AttackChampionDicede. Each component is
 * initialised with the same characterController.
 */
using UnityEngine;

public class ChampionStateController : BaseCharacterStateController {
    public ChampionStateController() {
    }

    public override void InitState() {
        introState = gameObject.AddComponent<IntroChampion>();
        moveToTowerState = gameObject.AddComponent<MoveToTowerStateCharacter>();
        attackState = gameObject.AddComponent<AttackChampionState>();

        introState.Init(characterController);
        moveToTowerState.Init(characterController);
        attackState.Init(characterController);
    }

    public override void InitDecide() {
        attackEnemyDecide = gameObject.AddComponent<AttackChampionDicede>();
        attackEnemyDecide.Init(characterController);
    }

}
