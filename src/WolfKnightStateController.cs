/*
 * Attaches the Wolf Knight's own intro and attack states, the shared move-to-tower state and its
 * attack decision component.
 */
using UnityEngine;

public class WolfKnightStateController : BaseCharacterStateController
{
    public override void InitState()
    {
        introState = gameObject.AddComponent<IntroWolfKnightState>();
        moveToTowerState = gameObject.AddComponent<MoveToTowerStateCharacter>();

        attackState = gameObject.AddComponent<AttackWolfKnightState>();

        // Init follows all AddComponent calls and binds each state to the same controller.
        introState.Init(characterController);
        moveToTowerState.Init(characterController);

        attackState.Init(characterController);
    }

    public override void InitDecide()
    {
        attackEnemyDecide = gameObject.AddComponent<AttackWolfKnightDecide>();
        attackEnemyDecide.Init(characterController);
    }
}
