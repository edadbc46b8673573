/*
 * Declares the dragon's attack decision type, with no members of its own.
 */
using UnityEngine;

public class AttackDragonDecide : AttackCharacterDecide
{
}
