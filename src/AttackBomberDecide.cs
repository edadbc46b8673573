/*
 * Uses the inherited attack decision logic with no Bomber-specific rules.
 */
using UnityEngine;

public class AttackBomberDecide : AttackCharacterDecide
{

}
