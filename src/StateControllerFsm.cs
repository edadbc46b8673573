/*
 * Base controller that owns the current state and swaps it on transitions. Subclasses provide Init
 * and the per-frame UpdateState.
 */
using UnityEngine;

public abstract class StateControllerFsm : MonoBehaviour
{
    public StateFsm currentState;
    public StateFsm remainState;
    public bool isInit;

    public abstract void Init();
    public abstract void UpdateState();

    public virtual void TransitionToState(StateFsm nextState)
    {
        // remainState stands for "stay"; any other target, even the current state, ends it and
        // starts the new one, so currentState must already be set.
        if (nextState != remainState)
        {
            currentState.EndState();
            currentState = nextState;
            currentState.StartState();
        }
    }
}
