/*
 * Base state holding its actions and transitions, with hooks for setup, entry, exit and per-frame
 * update.
 */
using UnityEngine;

public abstract class StateFsm : MonoBehaviour
{
    public ActionFsm[] actions;
    public TransitionFsm[] transitions;

    public bool isInit;

    public abstract void Init(StateControllerFsm stateController);

    public abstract void StartState();

    public abstract void EndState();

    public abstract void UpdateState();


}
