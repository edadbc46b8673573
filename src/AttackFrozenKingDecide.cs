/*
 * Gives the frozen king the shared attack-decision logic of AttackCharacterDecide unchanged.
 */
using UnityEngine;

public class AttackFrozenKingDecide : AttackCharacterDecide
{
    public AttackFrozenKingDecide()
    {

    }
}
