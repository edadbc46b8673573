using UnityEngine;
/// <summary>
/// Data holder naming a decision and the states to take for each result.
/// </summary>
public class TransitionFsm : MonoBehaviour
{
    public DecisionFsm decision;
    public StateFsm trueState;
    public StateFsm falseState;
}
