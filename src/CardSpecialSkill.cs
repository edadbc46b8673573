/// <summary>
/// Tower skills. The value is the profile's idSkillBuilder and indexes the skill sprites, icons
/// and effects.
/// </summary>
public enum CardSpecialSkill
{
    FIRE = 0,
    RECOVERY = 1,
    CHARGE = 2,
}
