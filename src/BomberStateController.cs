/*
 * Attaches the Bomber's states, using the generic intro and move-to-tower states with its own
 * attack state, plus its attack decision component.
 */
using UnityEngine;

public class BomberStateController : BaseCharacterStateController
{
    public override void InitState()
    {
        introState = gameObject.AddComponent<IntroStateCharacter>();
        moveToTowerState = gameObject.AddComponent<MoveToTowerStateCharacter>();

        attackState = gameObject.AddComponent<AttackBomberState>();

        // All components are added before any Init call, and each receives the same controller.
        introState.Init(characterController);
        moveToTowerState.Init(characterController);

        attackState.Init(characterController);
    }

    public override void InitDecide()
    {
        attackEnemyDecide = gameObject.AddComponent<AttackBomberDecide>();
        attackEnemyDecide.Init(characterController);
    }
}
