/*
 * Builds the baby dragon's state set: its own intro state, generic movement toward the tower, and
 * AttackDragonState. Attack choice comes from AttackDragonDecide. Each component is initialised
 * with the same characterController.
 */
using UnityEngine;


public class DragonBabyStateController : BaseCharacterStateController {
    public DragonBabyStateController() {
    }

    public override void InitState() {
        introState = gameObject.AddComponent<IntroBabyDragonState>();
        moveToTowerState = gameObject.AddComponent<MoveToTowerStateCharacter>();
        attackState = gameObject.AddComponent<AttackDragonState>();

        introState.Init(characterController);
        moveToTowerState.Init(characterController);
        attackState.Init(characterController);
    }

    public override void InitDecide() {
        attackEnemyDecide = gameObject.AddComponent<AttackDragonDecide>();
        attackEnemyDecide.Init(characterController);
    }
}
