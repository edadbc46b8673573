/*
 * Holds the player AI's current state and forwards UpdateState to it once Init has run. Init
 * builds actions, decisions and states in that order and starts in an IdleState added at runtime.
 * TransitionToState switches the current state and calls its StartState.
 */
using UnityEngine;

public class StatePlayerController : MonoBehaviour
{
    [Header("CURRENT")]
    [Space(10)]
    public BaseStatePlayer currentState;

    public PlayerController playerController { get; set; }

    public BaseStatePlayer remainState;

    [Header("ACTION")]
    [Space(10)]
    public BaseCharacterAction attackAction;

    [Header("STATE")]
    [Space(10)]
    public BaseStatePlayer idleState;

    [Header("DECISION")]
    [Space(10)]
    public BaseCharaterDecision dropCharacterDecide;

    public bool isInit = false;

    public virtual void Init(PlayerController controller)
    {
        playerController = controller;
        InitAction();
        InitDecide();
        InitState();

        currentState = idleState;
        remainState = null;
        idleState.StartState();
        isInit = true;
    }

    public virtual void InitState()
    {
        // The idle state is added as a new component here, replacing whatever idleState held
        // before.
        idleState = gameObject.AddComponent<IdleState>();
        idleState.Init(playerController);
    }

    public virtual void InitAction() { }

    public virtual void InitDecide() { }

    public virtual void UpdateState()
    {
        if (!isInit)
        {
            return;
        }

        currentState.UpdateState();
    }

    public virtual void TransitionToState(BaseStatePlayer nextState)
    {
        // A target equal to remainState is ignored; while remainState is null, this means a null
        // target is ignored. Any other target, including the current state, becomes current and
        // has StartState called again.
        if (nextState != remainState)
        {
            currentState = nextState;
            nextState.StartState();
        }
    }
}
