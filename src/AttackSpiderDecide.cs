/*
 * Spider attack decision; uses AttackCharacterDecide as it is, with no additions.
 */
using UnityEngine;

public class AttackSpiderDecide : AttackCharacterDecide
{
}
