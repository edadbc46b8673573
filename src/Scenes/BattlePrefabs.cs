using UnityEngine;

/// <summary>
/// The battle's prefabs and in-game assets (towers, maps, in-game objects), in place of Unity's
/// DataResourceInGame asset.
/// </summary>
public static class BattlePrefabs
{
    public static DataResourceInGame DataResourceInGame()
    {
        return ScriptableObject.CreateInstance<DataResourceInGame>();
    }
}
