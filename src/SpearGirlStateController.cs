/*
 * Adds the spear girl's behaviour components to the same object: an intro state, the shared
 * move-to-tower state and the spear girl attack state, each initialised with the character
 * controller, plus the spear girl attack decide component.
 */
using UnityEngine;

public class SpearGirlStateController : BaseCharacterStateController {

    #region Start Variable
	public SpearGirlStateController()
    {

    }
    public override void InitState()
    {
        introState = gameObject.AddComponent<IntroSpearGirlState>();
		moveToTowerState = gameObject.AddComponent<MoveToTowerStateCharacter>();
		attackState = gameObject.AddComponent<AttackSpearGirlState>();

		introState.Init (characterController);
		moveToTowerState.Init (characterController);
		attackState.Init (characterController);
    }

    public override void InitDecide()
    {
		attackEnemyDecide = gameObject.AddComponent<AttackSpearGirlDecide>();
		attackEnemyDecide.Init(characterController);
    }
    #endregion
}
