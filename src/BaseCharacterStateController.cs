/*
 * Owns a character's finite state machine. InitConstant adds the action, decision and state
 * components to the same GameObject, in that order, and binds each one to the character. StartFSM
 * enters introState, UpdateState forwards each call to currentState, and TransitionToState ends
 * the current state and starts the next. UpdateState needs currentState set, which StartFSM does.
 */
using UnityEngine;

public class BaseCharacterStateController : MonoBehaviour
{
	public BaseCharacterController characterController {get; set;}
	[Header ("CURRENT")]
	[Space (10f)]
	public BaseCharacterState currentState;

	public BaseCharacterState remainState;

	[Header ("ACTION")]
	[Space (10f)]
	public BaseCharacterAction moveToTowerAction;

	[Header ("STATE")]
	[Space (10f)]
	public BaseCharacterState introState;
	public BaseCharacterState moveToTowerState;
	public BaseCharacterState attackState;

	[Header ("DECISION")]
	[Space (10f)]
	public BaseCharaterDecision attackEnemyDecide;

	public bool isInit;

	public virtual void InitConstant (BaseCharacterController controller)
	{
		characterController = controller;
		InitAction ();
		InitDecide ();
		InitState ();
		// With remainState null, a transition to a null state leaves the current state running.
		remainState = null;
		isInit = true;
	}

	public virtual void InitState ()
	{
		introState = gameObject.AddComponent<IntroStateCharacter> ();
		moveToTowerState = gameObject.AddComponent<MoveToTowerStateCharacter> ();
		attackState = gameObject.AddComponent<AttackCharacterState> ();
		introState.Init (characterController);
		moveToTowerState.Init (characterController);
		attackState.Init (characterController);
	}

	public virtual void InitAction ()
	{
		moveToTowerAction = gameObject.AddComponent<MoveToTowerAction> ();
		moveToTowerAction.Init (characterController);
	}

	public virtual void InitDecide ()
	{
		attackEnemyDecide = gameObject.AddComponent<AttackCharacterDecide> ();
		attackEnemyDecide.Init (characterController);
	}

	public virtual void StartFSM ()
	{
		currentState = introState;
		introState.StartState ();
	}

	public virtual void UpdateState ()
	{
		if (!isInit) {
			return;
		}
		currentState.UpdateState ();
	}

	public virtual void TransitionToState (BaseCharacterState nextState)
	{
		// Only remainState is filtered out, so moving to the current state again ends it and
		// restarts it.
		if (nextState != remainState) {
			currentState.EndState ();
			currentState = nextState;
			nextState.StartState ();
		}
	}
}
