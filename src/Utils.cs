using UnityEngine;

/// <summary>
/// Small shared helpers.
/// </summary>
public static class Utils
{
    /// <summary>
    /// A roll from 0 to 100, compared with a reward's drop percent.
    /// </summary>
    public static float GetRandomPercent()
    {
        return Random.Range(0f, 100f);
    }
}
