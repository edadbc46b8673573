using System;
using System.Collections.Generic;

/// <summary>
/// One enemy tower of a level design: its prefab (DataResourceInGame.listPrefabTower index), its
/// distance from the previous tower in screen widths, and its waves.
/// </summary>
[Serializable]
public class DesignTowerSpawnCharacter
{
    public int indexTower = 1;
    public float distBettwenTower = 1f;
    public List<InfoObjectLevelCampaign> listInfoObj = new List<InfoObjectLevelCampaign>();
}
