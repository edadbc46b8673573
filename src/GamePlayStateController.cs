/*
 * Drives the game-play state machine. Init adds the intro and tutorial states as components on the
 * same GameObject, initializes both with this controller, and enters the intro state. UpdateState
 * forwards each update to the current state only after Init has run.
 */
using UnityEngine;

public class GamePlayStateController : StateControllerFsm {

	public IntroGamePlayState introState;

	public TutorialGamePlayState tutorialState;

	public EndGamePlayState endGameState;


	/// <summary>
	/// Must be assigned before Init, since both states copy it in their own Init.
	/// </summary>
	public SceneCampaignController sceneController { get; set; }

	public GamePlayStateController(){
		
	}

	public override void Init ()
	{
		// Declare state
		introState = gameObject.AddComponent<IntroGamePlayState>();
		tutorialState = gameObject.AddComponent<TutorialGamePlayState>();

		introState.Init (this);
		tutorialState.Init (this);

		currentState = introState;
		introState.StartState ();
		isInit = true;
	}

	public override void UpdateState ()
	{
		if (!isInit)
			return;
		currentState.UpdateState ();
	}
}
