/*
 * Attaches the Arcane Mage's intro, move-to-tower and attack state components and its attack
 * decision component, all bound to the same character controller.
 */
using UnityEngine;

public class ArcaneMageStateController : BaseCharacterStateController
{
    public override void InitState()
    {
        introState = gameObject.AddComponent<IntroArcaneMageState>();
        moveToTowerState = gameObject.AddComponent<MoveToTowerStateCharacter>();

        attackState = gameObject.AddComponent<AttackArcaneMageState>();

        // Init runs only after all three components exist, and each receives the same controller.
        introState.Init(characterController);
        moveToTowerState.Init(characterController);

        attackState.Init(characterController);
    }

    public override void InitDecide()
    {
        attackEnemyDecide = gameObject.AddComponent<AttackArcaneMageDecide>();
        attackEnemyDecide.Init(characterController);
    }
}
