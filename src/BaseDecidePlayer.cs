/*
 * Base for player AI decisions: Init stores the controller, and IsDecide chooses a transition's
 * true or false state.
 */
using UnityEngine;

public abstract class BaseDecidePlayer : MonoBehaviour
{
    protected PlayerController playerController;

    protected bool isInit = false;

    public virtual void Init(PlayerController controller)
    {
        isInit = true;
        playerController = controller;
    }

    public abstract bool IsDecide();
}
