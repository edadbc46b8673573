/*
 * Attaches the warrior's intro, move-to-tower and attack states plus its attack decider as
 * components. Each is initialised with the same character controller.
 */
using UnityEngine;

public class HumanWarriorStateController : BaseCharacterStateController
{
    #region Init 
    public override void InitState()
    {
        introState = this.gameObject.AddComponent<IntroWarriorState>();
        moveToTowerState = this.gameObject.AddComponent<MoveToTowerStateCharacter>();
        attackState = this.gameObject.AddComponent<AttackWarriorState>();
        introState.Init(this.characterController);
        moveToTowerState.Init(this.characterController);
        attackState.Init(this.characterController);
    }


    public override void InitDecide()
    {
        attackEnemyDecide = this.gameObject.AddComponent<AttackWarriorDecide>();
        attackEnemyDecide.Init(this.characterController);
    }

    #endregion
}
