using UnityEngine;

/// <summary>
/// Instantiate shortcut for prefab components.
/// </summary>
public static class SpawnExtension
{
    /// <summary>
    /// Clones the prefab's object and returns the clone's component of the same type.
    /// </summary>
    public static T Spawn<T>(this T prefab) where T : Component
    {
        return Object.Instantiate(prefab);
    }
}
