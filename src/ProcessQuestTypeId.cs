/// <summary>
/// Long-term quest counters. The value is the counter's id in the profile's quantity store; the
/// name also forms the saved step key (StringHelper.PROCESS_QUEST_INDEX). PLAYER_LEVEL reads the
/// player level itself (BaseDataUserID.ID_USER_DATA_LEVEL).
/// </summary>
public enum ProcessQuestTypeId
{
    THREE_STAR_NORMAL_LEVEL = 2000,
    THREE_STAR_ELITE_LEVEL = 2001,
    TOTAL_TROOPS = 2002,
    PLAYER_LEVEL = 8,
    UPGRADE_TOWER = 2004,
    OWN_COMMON_ITEM = 2005,
    OWN_NORMAL_ITEM = 2006,
    OWN_RARE_ITEM = 2007,
    OWN_EPIC_ITEM = 2008,
    OWN_LEGENDARY_ITEM = 2009,
}
