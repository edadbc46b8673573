/*
 * Builds the dwarf hunter's intro, move-to-tower and attack states plus its attack decider as
 * components on the same object. Each is then initialised with the character controller.
 */
using UnityEngine;

public class DwaftHumterStateController : BaseCharacterStateController
{
    #region Init 
    public override void InitState()
    {
        introState = this.gameObject.AddComponent<IntroHunterState>();
        moveToTowerState = this.gameObject.AddComponent<MoveToTowerStateCharacter>();
        attackState = this.gameObject.AddComponent<AttackDwaftHumterState>();

        introState.Init(this.characterController);
        moveToTowerState.Init(this.characterController);
        attackState.Init(this.characterController);
    }


    public override void InitDecide()
    {
        attackEnemyDecide = this.gameObject.AddComponent<AttackDwaftHumterDecide>();
        attackEnemyDecide.Init(this.characterController);
    }

    #endregion
}
