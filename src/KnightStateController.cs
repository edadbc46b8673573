/*
 * Attaches the knight's intro, move-to-tower and attack states plus its attack decider as
 * components. Each is initialised with the same character controller.
 */
using UnityEngine;

public class KnightStateController : BaseCharacterStateController
{
    #region Init 
    public override void InitState()
    {
        introState = this.gameObject.AddComponent<IntroKnightState>();
        moveToTowerState = this.gameObject.AddComponent<MoveToTowerStateCharacter>();
        attackState = this.gameObject.AddComponent<AttackKnightState>();
        introState.Init(this.characterController);
        moveToTowerState.Init(this.characterController);
        attackState.Init(this.characterController);
    }


    public override void InitDecide()
    {
        attackEnemyDecide = this.gameObject.AddComponent<AttackKnightDecide>();
        attackEnemyDecide.Init(this.characterController);
    }

    #endregion
}
