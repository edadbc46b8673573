using UnityEngine;

public class VictoryDecide : BaseCharaterDecision
{
    public VictoryDecide()
    {
    }
}
