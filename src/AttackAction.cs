/*
 * Character action whose constructor and Act are both empty, so acting does nothing.
 */
using UnityEngine;

public class AttackAction : BaseCharacterAction
{
    public AttackAction()
    {
    }

    public override void Act()
    {
    }
}
