/*
 * Base component for FSM decisions. Init binds the character, and subclasses answer IsDecide.
 */
using UnityEngine;

public abstract class BaseCharaterDecision : MonoBehaviour
{
	protected BaseCharacterController characterController;
	protected bool isInit;

	public virtual void Init (BaseCharacterController controller)
	{
		isInit = true;
		characterController = controller;
	}

	public abstract bool IsDecide ();
}
