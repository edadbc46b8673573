/// <summary>
/// Role of a hero (ShopDataCharacter.roleHero); the value indexes DataResouce.listRoleSprite.
/// </summary>
public enum HeroesType
{
    MELEE = 0,
    RANGED = 1,
    MAGIC = 2,
    TANK = 3,
}
