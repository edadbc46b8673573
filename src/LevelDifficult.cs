/// <summary>
/// Campaign difficulty. EASY and NORMAL are one mode under two names (the code uses both for the
/// normal campaign), so they share a value; ELITE is the hard mode.
/// </summary>
public enum LevelDifficult
{
    EASY = 0,
    NORMAL = 0,
    ELITE = 1,
}
