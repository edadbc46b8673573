/*
 * Builds in code the battle assets that a DataResourceInGame asset would otherwise hold: four
 * towers, one map and the pooled in-game objects. It also maps a side number to that side's unit
 * or tower layer. Side 0 is the player, and any other side value is treated as the enemy.
 */
using UnityEngine;

/// <summary>
/// The battle's prefabs and in-game assets (towers, maps, in-game objects), in place of Unity's
/// DataResourceInGame asset, and the layers of the two sides.
/// </summary>
public static class BattlePrefabs
{
    public static int LayerUnit(int side) { return side == 0 ? GameScenes.LayerPlayerUnit : GameScenes.LayerEnemyUnit; }

    public static int LayerTower(int side) { return side == 0 ? GameScenes.LayerPlayerTower : GameScenes.LayerEnemyTower; }

    public static DataResourceInGame DataResourceInGame()
    {
        DataResourceInGame data = ScriptableObject.CreateInstance<DataResourceInGame>();
        // Only the first tower is on the player's side; the three enemy towers differ only in name
        // and hit points (1500, 2500 and 4000).
        data.listPrefabTower.Add(Tower("TowerMine", 0, 3000f));
        data.listPrefabTower.Add(Tower("TowerEnemy1", 1, 1500f));
        data.listPrefabTower.Add(Tower("TowerEnemy2", 1, 2500f));
        data.listPrefabTower.Add(Tower("TowerEnemyBoss", 1, 4000f));
        data.listObjMap.Add(EngineHost.NewPrefab("MapMeadow", typeof(SpriteRenderer)));

        GameObject ice = EngineHost.NewPrefab("IceBlock", typeof(BoxCollider2D), typeof(PublicInfoCharacter), typeof(IceFrozenKing), typeof(BattleUnitSide));
        ice.tag = StringHelper.TAG_CHARACTER;
        ice.GetComponent<BoxCollider2D>().size = new Vector2(1f, 1.5f);
        HeroPrefabs.BuildPublicInfo(ice.GetComponent<PublicInfoCharacter>());
        ice.GetComponent<IceFrozenKing>().dataCharacter = new ShopDataCharacter { health = 400 };
        // The objects are added in PropertiesInGameEnumFx order (ice block 0, explosion 1, weapon
        // 2) because that value indexes listObjInGame; changing the order would hand out the wrong
        // object.
        data.listObjInGame.Add(ice);
        data.listObjInGame.Add(EngineHost.NewPrefab("BoomSpiderGreen", typeof(ExplosionGreenSpider)));
        data.listObjInGame.Add(HeroPrefabs.BuildWeapon(HeroPrefabs.FIRST_ID + 21, typeof(WeaponS2KingFrozenController)));
        return data;
    }

    /// <summary>A tower: the "Tower"-tagged collider of its side, spawn point in front, shield and summon effect.</summary>
    static GameObject Tower(string name, int side, float hp)
    {
        GameObject root = EngineHost.NewPrefab(name, typeof(BoxCollider2D), typeof(TowerController));
        root.tag = StringHelper.TAG_TOWER;
        root.layer = LayerTower(side);
        BoxCollider2D box = root.GetComponent<BoxCollider2D>();
        box.size = new Vector2(2f, 3f);
        // The box is 3 high and is raised by half its height, 1.5, so its lower edge sits at the
        // tower's origin.
        box.offset = new Vector2(0f, 1.5f);
        TowerController tower = root.GetComponent<TowerController>();
        tower.mtrans = root.transform;
        EngineHost.FillFields(tower);
        // Side 0 spawns at x = 1.2 and any other side at x = -1.2, so each tower's units appear on
        // the side that faces its opponent.
        tower.pointSpawn.localPosition = new Vector3(side == 0 ? 1.2f : -1.2f, 0f, 0f);
        tower.hpMax = hp;
        return root;
    }
}
