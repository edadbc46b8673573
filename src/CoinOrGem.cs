/// <summary>
/// Currency of a market price.
/// </summary>
public enum CoinOrGem
{
    COIN = 0,
    GEM = 1,
}
