using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Battle prefabs, found through DataController.dataResourceIngame.
/// </summary>
[CreateAssetMenu(menuName = "ScriptableObject/DataResourceInGame", fileName = "DataResourceInGame.asset")]
public class DataResourceInGame : ScriptableObject
{
    /// <summary>
    /// Towers, each carrying a TowerController: [0] is the player's tower, enemy towers are read
    /// at DesignTowerSpawnCharacter.indexTower.
    /// </summary>
    public List<GameObject> listPrefabTower = new List<GameObject>();
    /// <summary>Battle backgrounds; one is picked at random.</summary>
    public List<GameObject> listObjMap = new List<GameObject>();
    /// <summary>
    /// Objects pooled during a battle, by PropertiesInGameEnumFx: the frozen king's ice block, the
    /// green spider's explosion and the frozen king's shard.
    /// </summary>
    public List<GameObject> listObjInGame = new List<GameObject>();
}
