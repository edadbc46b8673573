/*
 * An Odin-serialized asset describing one level's setup: its campaign mode, a boss flag, a version
 * number, the towers that spawn characters and timeLongCampaign.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;

[CreateAssetMenu(menuName = "CampaignLevelDesign/LevelCampaign", fileName = "Level.asset")]
public class DesignLevelCampaign : SerializedScriptableObject
{
    
    public TypeModeCampaign typeModeCampaign;
    public bool isCampaignBoss = false;
    [Space(10)]
    public float versionChange = 0f;
    [Space(10)]
    [SerializeField]
    public List<DesignTowerSpawnCharacter> listTowerSpawnCharacter = new List<DesignTowerSpawnCharacter>();
    [Space(10)] public int timeLongCampaign = 180;
}
