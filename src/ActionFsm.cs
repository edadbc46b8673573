/*
 * Base for a state-machine action that runs against a state controller.
 */
using UnityEngine;

public abstract class ActionFsm : MonoBehaviour
{
    public abstract void Act(StateControllerFsm controller);

}
