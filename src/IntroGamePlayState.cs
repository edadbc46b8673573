/*
 * Opening game-play state: on start it shows the in-game mask, waits in a coroutine, hides the
 * mask again and has the controller move to the tutorial state.
 */
using System.Collections;

using System.Collections.Generic;

using UnityEngine;

public class IntroGamePlayState : StateFsm {

	protected SceneCampaignController sceneController;

	protected GamePlayStateController stateController;

	public IntroGamePlayState(){

	}
	public override void EndState ()
	{
		
	}

	public override void Init (StateControllerFsm stateController)
	{
		// Assumes the controller is a GamePlayStateController; another type makes this cast throw.
		this.stateController = (GamePlayStateController)stateController;

		// Copied once here, so the controller's sceneController must already be set.
		sceneController = this.stateController.sceneController;
	}

	public override void StartState ()
	{
		sceneController.uiBattleController.objMaskInGame.SetActive (true);
		StartCoroutine (ChangeStateTut ());
	}

	public override void UpdateState ()
	{
		
	}

	protected IEnumerator ChangeStateTut()
	{
		// The mask stays visible until this wait ends.
		yield return Yielders.Get (1.0f);
		sceneController.uiBattleController.objMaskInGame.SetActive (false);
		stateController.TransitionToState (stateController.tutorialState);
	}

}
