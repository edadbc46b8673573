/*
 * Base for player AI actions: Init stores the controller and sets isInit, BaseStatePlayer calls
 * Act on every state update, and StartAction is an empty hook.
 */
using UnityEngine;

public abstract class BaseActionPlayer : MonoBehaviour
{
    protected PlayerController playerController;

    protected bool isInit = false;

    public abstract void Act();

    public void Init(PlayerController controller)
    {
        playerController = controller;
        isInit = true;
    }

    public virtual void StartAction()
    {

    }
}
