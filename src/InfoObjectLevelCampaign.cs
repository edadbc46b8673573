/*
 * An asset grouping InfoCharacterLevelCampaign entries with the spawn values disTimeSpawn,
 * timeStartSpawn, numberSpawnHeroesImmediate and quantityCharacterSpawn.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "CampaignLevelDesign/InfoObjectLevelCampaign", fileName = "ObjectLevel.asset")]
public class InfoObjectLevelCampaign : ScriptableObject
{
    public float disTimeSpawn;
    private float timeEndSpawn;
    public List<InfoCharacterLevelCampaign> listCharacter = new List<InfoCharacterLevelCampaign>();
    public int numberSpawnHeroesImmediate = 1;
    public float timeStartSpawn = 1f;
    public int quantityCharacterSpawn = 1;
}
