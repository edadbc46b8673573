using UnityEngine;

/// <summary>
/// Wires the spider's intro, move and attack states, then its attack decide.
/// </summary>
public class SpiderStateController : BaseCharacterStateController
{
    public override void InitState()
    {
        introState = this.gameObject.AddComponent<IntroSpiderState>();
        moveToTowerState = this.gameObject.AddComponent<MoveToTowerStateCharacter>();
        attackState = this.gameObject.AddComponent<AttackSpiderState>();
        introState.Init(characterController);
        moveToTowerState.Init(characterController);
        attackState.Init(characterController);
    }

    public override void InitDecide()
    {
        attackEnemyDecide = this.gameObject.AddComponent<AttackSpiderDecide>();
        attackEnemyDecide.Init(characterController);
    }
}
