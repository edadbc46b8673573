/*
 * Declares enums shared across the game. They cover keys for stored user values, app install
 * states, whether an attack hits one target or spreads, and whether it is ranged, melee or
 * neither.
 */
using System;
using UnityEngine;

[Serializable]
public enum BaseDataUserID
{
    /// <summary>
    /// Every value is explicit, so reordering the members does not change their stored numbers.
    /// </summary>
    ID_COIN = 0,
    ID_GEM = 1,
    ID_STAMINA = 2,
    ID_COMMON_KEY = 3,
    ID_MYSTERY_KEY = 4,
    ID_USER_DATA_COIN_EXCHANGE_TIME = 5,
    ID_USER_DATA_MAX_STAMINA = 6,
    ID_USER_DATA_STAMINA_EXCHANGE_TIME = 7,
    ID_USER_DATA_LEVEL = 8,
    ID_USER_DATA_VIP_LEVEL = 9,
    ID_USER_DATA_PURCHASE_GEM = 10,
    ID_USER_DATA_PLAYER_EXP = 11,
    ID_USER_DATA_CURRENT_GROUP_DECK = 12,
    ID_USER_DATA_CURRENT_TOWER_SKILL = 13,
    ID_USER_DATA_FREE_NORMAL_CHEST_COUNTER = 14,
    ID_USER_DATA_TIME_PURCHASE = 15,
}

public enum AppInstallSate
{
    NotInstall = 0,
    Installing = 1,
    Removed = 2,
}

public enum AttackDamageType
{
    SINGLE = 0,
    SPREAD = 1,
}

public enum AttackRangeType
{
    RANGE = 0,
    MEELE = 1,
    NONE = 2,
}
