/*
 * A player AI state. Once Init has run, each UpdateState call runs every action's Act, then
 * evaluates every transition through the shared StatePlayerController, then fires UpdateTime at
 * most once per 0.1-second window. Subclasses override these virtual hooks and call the base to
 * keep that order.
 */
using UnityEngine;

public class BaseStatePlayer : MonoBehaviour
{
    public BaseActionPlayer[] actions;

    public TransitionPlayer[] transitions;

    public PlayerController playerController;

    public StatePlayerController stateController;

    protected bool isInit = false;

    private float timeCount;

    /// <summary>
    /// Threshold in seconds for UpdateTime; the accumulated time must be strictly greater than it.
    /// </summary>
    private float TIME_UPDATE = 0.1f;

    public virtual void Init(PlayerController playerController)
    {
        this.playerController = playerController;
        // The state controller is read from the player, so playerController.stateController must
        // already be assigned when Init runs.
        stateController = playerController.stateController;
        isInit = true;
    }

    public virtual void StartState() { }

    public virtual void UpdateState()
    {
        if (!isInit)
        {
            return;
        }

        DoAction();

        CheckTransitions();

        timeCount += Time.deltaTime;

        if (timeCount > TIME_UPDATE)
        {
            UpdateTime();
            // The count restarts at zero instead of subtracting 0.1, so leftover time is dropped.
            // At 0.04 s per frame the totals run 0.04, 0.08 and 0.12; UpdateTime then fires and
            // counting starts again from 0.
            timeCount = 0;
        }
    }

    public virtual void UpdateTime() { }

    public virtual void DoAction()
    {
        if (actions == null)
        {
            return;
        }

        for (int i = 0; i < actions.Length; i++)
        {
            actions[i].Act();
        }
    }

    public virtual void CheckTransitions()
    {
        if (transitions == null)
        {
            return;
        }

        FunctionHelper.ShowDebug(transitions.Length, "Length transitions");

        // Every transition is evaluated, and each one requests a switch to either its true or its
        // false state. They run in array order, so when several pick targets, the last accepted
        // call sets the current state. Every decision must be assigned.
        for (int i = 0; i < transitions.Length; i++)
        {
            bool decisionSucceeded = transitions[i].decision.IsDecide();

            if (decisionSucceeded)
            {
                stateController.TransitionToState(transitions[i].trueState);
            }
            else
            {
                stateController.TransitionToState(transitions[i].falseState);
            }
        }
    }
}
