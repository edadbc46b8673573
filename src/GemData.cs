using System;

/// <summary>
/// A gem pack of the store. A daily pack pays its amounts every day for dailyDay days, or, when
/// isRewardAtDailyQuest is set, adds to the typeAddDailyQuest counter instead.
/// </summary>
[Serializable]
public class GemData
{
    public string id;
    public int amountGem;
    public int amountStamina;
    public bool isDaily;
    public int dailyDay;
    public bool isOnlyBuyOnce;
    public bool isRewardAtDailyQuest;
    public DailyQuestTypeId typeAddDailyQuest;
}
