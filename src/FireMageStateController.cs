/*
 * Attaches the fire mage's intro, move-to-tower and attack states plus its attack decider as
 * components. Each is initialised with the same character controller.
 */
using UnityEngine;

public class FireMageStateController : BaseCharacterStateController
{
    #region Init
    public override void InitState()
    {
        introState = this.gameObject.AddComponent<IntroFireMageState>();
        moveToTowerState = this.gameObject.AddComponent<MoveToTowerStateCharacter>();
        attackState = this.gameObject.AddComponent<AttackFireMageState>();
        introState.Init(this.characterController);
        moveToTowerState.Init(this.characterController);
        attackState.Init(this.characterController);
    }


    public override void InitDecide()
    {
        attackEnemyDecide = this.gameObject.AddComponent<AttackFireMageDecide>();
        attackEnemyDecide.Init(this.characterController);
    }

    #endregion
}
