/*
 * Builds the great horn's states and decider as components on the same GameObject; each is
 * initialised with the character controller once it has been added.
 */
using UnityEngine;

public class GreatHornStateController : BaseCharacterStateController
{
    public override void InitState()
    {
        introState = this.gameObject.AddComponent<IntroGreateHornState>();
        moveToTowerState = this.gameObject.AddComponent<MoveToTowerStateCharacter>();
        attackState = this.gameObject.AddComponent<AttackGreatHornState>();
        introState.Init(characterController);
        moveToTowerState.Init(characterController);
        attackState.Init(characterController);
    }

    public override void InitDecide()
    {
        // The decider keeps the plain base behaviour through AttackGreatHornDecide.
        attackEnemyDecide = this.gameObject.AddComponent<AttackGreatHornDecide>();
        attackEnemyDecide.Init(characterController);
    }
}
