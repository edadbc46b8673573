/*
 * Declares the cannon's attack-decide component, which adds nothing to the inherited
 * AttackCharacterDecide behaviour.
 */
using UnityEngine;

public class AttackCannonDecide : AttackCharacterDecide
{
}
