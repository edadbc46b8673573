/*
 * On entry it clears the Spine state, plays the intro animation and starts a coroutine. That
 * coroutine moves the FSM to moveToTowerState once timeIntro seconds pass.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// This class use to visualize character introduce 
/// </summary>
public class IntroStateCharacter : BaseCharacterState
{
	protected float timeIntro;
	public float disBlinkFisrt = 3f;

	public override void Init (BaseCharacterController characterController)
	{
		base.Init (characterController);
	}

	public override void StartState ()
	{
		characterController.aniController.aniSkeleton.ClearState ();
		characterController.aniController.SetAniIntro ();
		StartCoroutine (ChangeStateMoveToTower ());
	}

	protected virtual IEnumerator ChangeStateMoveToTower ()
	{
		// timeIntro is reset to 0 on each entry, so the switch adds no delay.
		timeIntro = 0f;
		yield return new WaitForSeconds (timeIntro);
		stateController.TransitionToState (stateController.moveToTowerState);
	}
}
