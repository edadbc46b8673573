using UnityEngine;

public class DieDecide : BaseCharaterDecision
{
    public DieDecide()
    {
    }
}
