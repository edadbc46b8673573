/*
 * Adds the sky mage's behaviour components to the same object: an intro state, the shared
 * move-to-tower state and the sky mage attack state, each initialised with the character
 * controller, plus the sky mage attack decide component.
 */
using UnityEngine;

public class SkyMageStateController : BaseCharacterStateController {

    #region Start Variable
	public SkyMageStateController()
    {
	
    }

    public override void InitState()
    {
        introState = gameObject.AddComponent<IntroSkyMageState>();
		moveToTowerState = gameObject.AddComponent<MoveToTowerStateCharacter>();
		attackState = gameObject.AddComponent<AttackSkyMageState>();

		introState.Init (characterController);
		moveToTowerState.Init (characterController);
		attackState.Init (characterController);
    }

    public override void InitDecide()
    {
		attackEnemyDecide = gameObject.AddComponent<AttackSkyMageDecide>();
		attackEnemyDecide.Init(characterController);
    }
    #endregion
}
