/*
 * Base for a state-machine condition that returns true or false for a controller.
 */
using UnityEngine;

public abstract class DecisionFsm : MonoBehaviour
{
    public abstract bool Decide(StateControllerFsm controller);
}
