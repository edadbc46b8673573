/*
 * An asset describing one character in a campaign level: star count, version check value, hero id,
 * level, rarity, four skill levels and combo skill state.
 */
using System;
using UnityEngine;

[CreateAssetMenu(menuName = "CampaignLevelDesign/InfoCharacterCampaign", fileName = "Character.asset")]
public class InfoCharacterLevelCampaign : ScriptableObject
{
    public int star;
    [Header("Check Version")]
    [Space(10)]
    public int checkVersion;
    public IDHeroes idHeores = IDHeroes.ID_AXE;
    public int level = 1;
    
    public Rarity levelRarity = Rarity.COMMON;
    public int[] levelSkills = new[] {0, 0, 0, 0};
    public ComboSkillState comboSkillState = new ComboSkillState();

}
