/*
 * Base state component that the FSM controller drives. Each UpdateState runs the attached actions,
 * then evaluates the transitions, and calls UpdateTime about every 0.1 seconds. Init reads the
 * character's stateController, so that controller must already be assigned.
 */
using UnityEngine;

public class BaseCharacterState : MonoBehaviour
{
	public BaseCharacterAction[] actions;
	public BaseCharactorTransition[] transitions;
	public BaseCharacterController characterController;
	public BaseCharacterStateController stateController;
	protected bool isInit;
	protected bool isStartState;
	private float timeCount;
	private float TIME_UPDATE = 0.1f;

	public virtual void Init (BaseCharacterController characterController)
	{
		this.characterController = characterController;
		stateController = characterController.stateController;
		isInit = true;
	}

	public virtual void StartState ()
	{
		isStartState = true;
	}

	public virtual void UpdateState ()
	{
		if (!isInit) {
			return;
		}
		DoAction ();
		CheckTransitions ();
		timeCount += Time.deltaTime;
		// Example: at 60 frames per second, timeCount first exceeds 0.1 on the seventh frame, at
		// about 0.117 s, and then resets to 0.
		if (timeCount > TIME_UPDATE) {
			UpdateTime ();
			timeCount = 0;
		}
	}

	public virtual void UpdateTime ()
	{
	}

	public virtual void DoAction ()
	{
		if (actions == null) {
			return;
		}
		for (int i = 0; i < actions.Length; i++) {
			actions [i].Act ();
		}
	}

	public virtual void CheckTransitions ()
	{
		if (transitions == null) {
			return;
		}
		for (int i = 0; i < transitions.Length; i++) {
			// Each transition moves to trueState or falseState. A target equal to remainState
			// keeps the current state. Later transitions in the array can override earlier ones
			// within the same frame.
			var decisionSucceeded = transitions [i].decision.IsDecide ();

			if (decisionSucceeded) {
				stateController.TransitionToState (transitions [i].trueState);
			} else {
				stateController.TransitionToState (transitions [i].falseState);
			}
		}
	}

	public virtual void EndState ()
	{
		isStartState = false;
		StopAllCoroutines ();

	}
}
