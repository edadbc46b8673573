/// <summary>
/// Daily-quest counters. The value is the counter's id in the profile's quantity store, which the
/// game increments by these numbers.
/// </summary>
public enum DailyQuestTypeId
{
    CLEAR_NORMAL_LEVEL = 1000,
    CLEAR_ELITE_LEVEL = 1001,
    OPEN_GOLD_CHEST = 1002,
    OPEN_MYSTERY_CHEST = 1003,
    BUY_MONTHLY_PACK = 1004,
    BUY_PERMANENT_PACK = 1005,
    UPGRADE_TROOP = 1006,
    UPGRADE_TOWER = 1007,
    COMPLETE_DAILY_QUEST = 1008,
    EXCHANGE_STAMINA = 1009,
    WATCH_VIDEO = 1010,
    WIN_ANY_LEVEL = 1012,
    FREE_HERO_VIDEO = 1014,
}
