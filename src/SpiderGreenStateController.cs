/*
 * Wires the green spider's states and attack decision as components on its object, each
 * initialised with the character controller. The attack state is the only one with spider-specific
 * behaviour; the intro and decide classes use the base behaviour unchanged.
 */
using UnityEngine;

public class SpiderGreenStateController : BaseCharacterStateController
{
    public SpiderGreenStateController()
    {

    }
    public override void InitState()
    {
        introState = this.gameObject.AddComponent<IntroSpiderGreenState>();
        moveToTowerState = this.gameObject.AddComponent<MoveToTowerStateCharacter>();
        attackState = this.gameObject.AddComponent<AttackSpiderGreenState>();

        introState.Init(characterController);
        moveToTowerState.Init(characterController);
        attackState.Init(characterController);
    }
    public override void InitDecide()
    {
        attackEnemyDecide = this.gameObject.AddComponent<AttackSpiderGreenDecide>();
        attackEnemyDecide.Init(characterController);
    }
}
