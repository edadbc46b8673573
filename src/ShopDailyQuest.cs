using System;

/// <summary>
/// A daily-quest counter id (DailyQuestTypeId value); these counters are reset every day.
/// </summary>
[Serializable]
public class ShopDailyQuest
{
    public int id;
}
