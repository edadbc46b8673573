/*
 * Decision that never fires; IsDecide returns false every time.
 */
using UnityEngine;

public class VictoryDecide : BaseCharaterDecision
{
    public VictoryDecide()
    {
    }

    public override bool IsDecide()
    {
        return false;
    }
}
