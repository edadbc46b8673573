/// <summary>
/// What a login-day reward pays: base data (coin, gem, ...), card pieces or an item.
/// </summary>
public enum TypeReward
{
    BASE_DATA = 0,
    CARD = 1,
    ITEM = 2,
}
