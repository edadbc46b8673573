/*
 * Adds the mini thor intro, move-to-tower and attack states and initialises each with the
 * controller; InitDecide adds AttackMiniThorDecide, whose special targeting checks both characters
 * and the tower.
 */
using UnityEngine;

public class MiniThorStateController : BaseCharacterStateController
{
    public override void InitState()
    {
        introState = this.gameObject.AddComponent<IntroMinithorState>();
        moveToTowerState = this.gameObject.AddComponent<MoveToTowerStateCharacter>();
        attackState = this.gameObject.AddComponent<AttackMiniThorState>();
        introState.Init(characterController);
        moveToTowerState.Init(characterController);
        attackState.Init(characterController);
    }

    public override void InitDecide()
    {
        attackEnemyDecide = this.gameObject.AddComponent<AttackMiniThorDecide>();
        attackEnemyDecide.Init(characterController);
    }
}
