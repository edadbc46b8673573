/*
 * Serializable holder of a string-to-int dictionary for campaign levels.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class LevelsCampainInventory {

	public Dictionary<string, int> dicLevelsCampaign = new Dictionary<string, int> ();
}
