/*
 * Builds the bat's state set: generic intro-to-movement handling is replaced by bat-specific intro
 * and attack states. The attack decision uses AttackBatDecide. Each added component is initialised
 * with the same characterController.
 */
using UnityEngine;

public class BatStateController : BaseCharacterStateController {
    public BatStateController() {
    }

    public override void InitState() {
        introState = gameObject.AddComponent<IntroStateBat>();
        moveToTowerState = gameObject.AddComponent<MoveToTowerStateCharacter>();
        attackState = gameObject.AddComponent<AttackBatState>();

        // Init runs after all three components are added.
        introState.Init(characterController);
        moveToTowerState.Init(characterController);
        attackState.Init(characterController);
    }

    public override void InitDecide() {
        attackEnemyDecide = gameObject.AddComponent<AttackBatDecide>();
        attackEnemyDecide.Init(characterController);
    }
}
