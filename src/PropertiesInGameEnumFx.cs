/// <summary>
/// In-battle pooled objects; the value indexes DataResourceInGame.listObjInGame and
/// ObjectPoolManager.dicPoolObjectInGame. 0 and 2 are the frozen king's ice block and shard.
/// </summary>
public enum PropertiesInGameEnumFx
{
    OBJ_ICE_FROZEN_KING = 0,
    FX_BOOM_SPIDER_GREEN_EXPLOSION = 1,
    OBJ_WEAPON_S2_FROZEN_KING = 2,
}
