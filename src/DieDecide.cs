/*
 * Decision that never fires; IsDecide returns false every time.
 */
using UnityEngine;

public class DieDecide : BaseCharaterDecision
{
    public DieDecide()
    {
    }

    public override bool IsDecide()
    {
        return false;
    }
}
