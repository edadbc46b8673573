/// <summary>
/// What gems are exchanged for.
/// </summary>
public enum UnitExchange
{
    Coin = 0,
    Stamina = 1,
}
