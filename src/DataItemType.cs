/// <summary>
/// Kind of an id in the profile's quantity store. The market saves CARD_PIECE and EQUIPMENT as 0
/// and 1, so those numbers are fixed.
/// </summary>
public enum DataItemType
{
    CARD_PIECE = 0,
    EQUIPMENT = 1,
    BASE_USER_DATA = 2,
    DAILY_QUEST = 3,
    PROCESS_QUEST = 4,
}
