/*
 * Uses the base attack decision unchanged for the green spider.
 */
using UnityEngine;

public class AttackSpiderGreenDecide : AttackCharacterDecide
{
    public AttackSpiderGreenDecide()
    {

    }
}
