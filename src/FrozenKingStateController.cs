/*
 * Builds the frozen king's state machine by adding its intro, the shared move-to-tower state and
 * its attack state as components on the same object. It initialises each one with the character
 * controller, then adds and initialises the frozen king attack decider.
 */
using UnityEngine;

public class FrozenKingStateController : BaseCharacterStateController
{
    public FrozenKingStateController()
    {

    }

    public override void InitState()
    {
        introState = gameObject.AddComponent<IntroKingFrozenState>();
        moveToTowerState = gameObject.AddComponent<MoveToTowerStateCharacter>();
        attackState = gameObject.AddComponent<AttackFrozenKingState>();

        introState.Init(characterController);
        moveToTowerState.Init(characterController);
        attackState.Init(characterController);
    }

    public override void InitDecide()
    {
        attackEnemyDecide = gameObject.AddComponent<AttackFrozenKingDecide>();
        attackEnemyDecide.Init(characterController);
    }
}
