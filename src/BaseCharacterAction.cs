/*
 * Component base for per-frame character actions. Init binds the controller, and subclasses
 * implement Act.
 */
using UnityEngine;

public abstract class BaseCharacterAction : MonoBehaviour
{
	protected BaseCharacterController characterController;
	protected bool isInit;

	public void Init (BaseCharacterController controller)
	{
		characterController = controller;
		isInit = true;
	}

	public virtual void StartAction ()
	{
		
	}

	public abstract void Act ();
}
