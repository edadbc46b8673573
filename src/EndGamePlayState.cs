/*
 * Game-play state whose constructor and four lifecycle overrides are empty, so entering, updating
 * or leaving it does nothing.
 */
using UnityEngine;

public class EndGamePlayState : StateFsm {

	public EndGamePlayState(){

	}
	public override void EndState ()
	{
		
	}

	public override void Init (StateControllerFsm stateController)
	{
	}

	public override void StartState ()
	{
	}

	public override void UpdateState ()
	{
		
	}
}
