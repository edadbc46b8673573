/// <summary>
/// Colour of a damage number; the value indexes UIShowTakeHpController.listColorTakeDamage.
/// </summary>
public enum TypeTakeDamgeColor
{
    NORMAL = 0,
    CRITCAL = 1,
}
