/// <summary>
/// The three attacks of a hero. Attack states keep the value as an int and switch on 0, 1, 2, so
/// the numbers are fixed.
/// </summary>
public enum TypeAttack
{
    ATTACK_SHORT = 0,
    ATTACK_LONG = 1,
    ATTACK_SPECIAL = 2,
}
