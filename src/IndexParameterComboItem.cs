/// <summary>
/// Passive skills 0 to 23 follow StringHelper.listInforHeroesSkill, which is read by the same
/// number. The values after them are only slots of ShopDataItem.listAttribute.
/// </summary>
public enum IndexParameterComboItem
{
    HP = 0,
    STRENG = 1,
    SPEED_MOVE = 2,
    RANGER = 3,
    CRITICAL_HIT = 4,
    S1_DAMAGE = 5,
    S1_KNOCK_BACK = 6,
    S1_STUNN = 7,
    S2_DAMAGE = 8,
    S2_KNOCK_BACK = 9,
    S2_STUN = 10,
    SS_DAMAGE = 11,
    SS_CRITICAL = 12,
    SS_FROZEN = 13,
    SS_KNOCK_BACK = 14,
    SS_STUN = 15,
    SS_DEBUFF = 16,
    SS_UTIMATE = 17,
    DODGE = 18,
    REBORN = 19,
    STRENG_AURA = 20,
    SWARMS_ATTACK = 21,
    DRAGONKINN = 22,
    RAPID_FIRE = 23,
    CountDownSpawn = 24,
    CountDownUtil = 25,
    S1_RANGER = 26,
    S2_RANGER = 27,
    S3_DAMAGE = 28,
    S3_RANGER = 29,
}
