/*
 * Asset holding one new-hero pack's gem bonus and card amount.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "ScriptableObject/NewHeroPackData", fileName = "NewHeroData_1.asset")]
public class NewPackData : ScriptableObject
{
    public int gemBonus;
    public int cardAmount;
}
