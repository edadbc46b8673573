/// <summary>
/// Outcome of a campaign battle.
/// </summary>
public enum TypeResultLevel
{
    WIN = 0,
    LOSE = 1,
}
