/*
 * Wires Iron Man's states and attack decision. Each is added as a component on the same object and
 * then initialised with the character controller.
 */
using UnityEngine;

public class IronManStateController : BaseCharacterStateController
{
    public IronManStateController()
    {

    }
    public override void InitState()
    {
        // Movement toward the tower uses the shared MoveToTowerStateCharacter, while intro and
        // attack use Iron Man's own classes.
        introState = this.gameObject.AddComponent<IntroIronManState>();
        moveToTowerState = this.gameObject.AddComponent<MoveToTowerStateCharacter>();
        attackState = this.gameObject.AddComponent<AttackIronManState>();

        introState.Init(characterController);
        moveToTowerState.Init(characterController);
        attackState.Init(characterController);
    }
    public override void InitDecide()
    {
        attackEnemyDecide = this.gameObject.AddComponent<AttackIronManDecide>();
        attackEnemyDecide.Init(characterController);
    }

}
