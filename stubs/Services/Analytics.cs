// Plain stand-in for a service that is not rebuilt: game analytics. Each event is logged.
using UnityEngine;

public static class Analytics
{
    public static void LogEndGameWin(string eventName)
    {
        Debug.Log("[Analytics] end game win: " + eventName);
    }

    public static void LogEndGameLose(string eventName)
    {
        Debug.Log("[Analytics] end game lose: " + eventName);
    }

    public static void SetCurrentLevel(string level)
    {
        Debug.Log("[Analytics] current level: " + level);
    }

    public static void LogDeckCurrent(string deck)
    {
        Debug.Log("[Analytics] deck: " + deck);
    }
}
