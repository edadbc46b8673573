/*
 * Builds the axe's state machine. It adds the axe intro, the shared move-to-tower state and the
 * axe attack state as components, initialises each one with the character controller, and then
 * adds and initialises the axe's attack decider.
 */
using UnityEngine;

public class AxeStateController : BaseCharacterStateController
{
    public AxeStateController()
    {

    }
    public override void InitState()
    {
        introState = gameObject.AddComponent<IntroStateAxe>();
        moveToTowerState = gameObject.AddComponent<MoveToTowerStateCharacter>();
        attackState = gameObject.AddComponent<AttackStateAxe>();

        introState.Init(characterController);
        moveToTowerState.Init(characterController);
        attackState.Init(characterController);
    }

    public override void InitDecide()
    {
        attackEnemyDecide = gameObject.AddComponent<AttackDecideAxe>();
        attackEnemyDecide.Init(characterController);
    }
}
