using System;
using Spine.Unity;
using UnityEngine;

/// <summary>
/// The heroes' unit and weapon prefabs, in place of their Unity prefab assets: one generic unit per
/// hero id (50..74 in listDataHeroes order) and the projectile its attack state casts to, registered
/// in ObjectPoolManager's prefab dictionaries.
/// </summary>
public static class HeroPrefabs
{
    public const int FIRST_ID = 50;

    public static readonly string[] skeletonNames =
    {
        "Archer", "BabyDragon", "Bat", "Champion", "DwarfHunter", "FireMage", "Warrior", "Knight", "OrgeCannon",
        "Golem", "Rogue", "Skeleton", "SkyMage", "SpearGirl", "WolfKnight", "ArcaneMage", "Bomber", "MiniThor",
        "GreatHorn", "Spider", "Axe", "FrozenKing", "IronMan", "SpiderGreen", "Centaur"
    };

    static readonly Type[] controllers =
    {
        typeof(ArcherController), typeof(DragonBabyController), typeof(BatController), typeof(ChampionController),
        typeof(DwaftHumterController), typeof(FireMageController), typeof(HumanWarriorController),
        typeof(KnightController), typeof(OrgeCannonController), typeof(GolemController), typeof(RoguesController),
        typeof(SkeletonController), typeof(SkyMageController), typeof(SpearGirlController),
        typeof(WolfKnightController), typeof(ArcaneMageController), typeof(BomberController),
        typeof(MiniThorController), typeof(GreatHornController), typeof(SpiderController), typeof(AxeController),
        typeof(FrozenKingController), typeof(IronManController), typeof(SpiderGreenController),
        typeof(CentaurController)
    };

    /// <summary>Projectile class by hero (null: the hero shoots nothing from the pool).</summary>
    static readonly Type[] weapons =
    {
        typeof(WeaponArcherController), null, typeof(BatWeaponController), null, typeof(BulletHunterController),
        typeof(BallFireMage), null, null, null, null, typeof(DaggerRoguesController),
        typeof(DaggerSkeletonController), null, typeof(WeaponSpearController), null,
        typeof(WeaponFlameArcaneMage), typeof(WeaponBomberController), typeof(RocketMiniThorController), null,
        null, null, typeof(WeaponS3KingFrozenController), typeof(RocketIronMan), typeof(BulletSpiderGreen),
        typeof(ArrowCentaur)
    };

    /// <summary>Fills the pool dictionaries with every hero's prefabs (again after an engine reset).</summary>
    public static void RegisterAll()
    {
        for (int i = 0; i < controllers.Length; i++)
        {
            int id = FIRST_ID + i;
            GameObject unit;
            if (ObjectPoolManager.dicPrefabCharacter.TryGetValue(id, out unit) && unit != null)
                continue;
            ObjectPoolManager.dicPrefabCharacter[id] = BuildUnit(id);
            if (weapons[i] != null)
                ObjectPoolManager.dicPrefabWeapon[id] = BuildWeapon(id, weapons[i]);
        }
    }

    /// <summary>
    /// A hero's unit: its controller with the public info, body, collider, tag, the side component that
    /// sets layer and attack mask, the bars, points and the hero's placeholder skeleton.
    /// </summary>
    public static GameObject BuildUnit(int id)
    {
        int index = id - FIRST_ID;
        Type info = controllers[index] == typeof(AxeController) ? typeof(PublicInfoAxe) : typeof(PublicInfoCharacter);
        GameObject root = EngineHost.NewPrefab("Hero" + skeletonNames[index], typeof(Rigidbody2D), typeof(BoxCollider2D),
            info, controllers[index], typeof(BattleUnitSide));
        root.tag = StringHelper.TAG_CHARACTER;
        root.GetComponent<Rigidbody2D>().gravityScale = 0f;
        Body(root.GetComponent<BoxCollider2D>(), 0.8f, 1.6f);
        PublicInfoCharacter publicInfo = BuildPublicInfo(root.GetComponent<PublicInfoCharacter>());
        publicInfo.aniSkeleton.skeletonDataAsset = Resources.Load<SkeletonDataAsset>("Spine/" + skeletonNames[index]);
        return root;
    }

    /// <summary>HP and special bars, attack and hit points, effects of a unit (also the ice block).</summary>
    public static PublicInfoCharacter BuildPublicInfo(PublicInfoCharacter publicInfo)
    {
        EngineHost.FillFields(publicInfo);
        Bar(publicInfo.objAllHp, publicInfo.objFillHp, 1.9f);
        Bar(publicInfo.objAllS3, publicInfo.objFillS3, 2.1f);
        publicInfo.pointAttack1.localPosition = new Vector3(-0.7f, 0.8f, 0f);
        publicInfo.pointByHit.localPosition = new Vector3(0f, 0.8f, 0f);
        publicInfo.rangeBoxAttack1 = new Vector2(1.4f, 1.6f);
        publicInfo.rangerBody = 0.4f;
        publicInfo.imgHpMine = new Sprite { name = "hp_mine" };
        publicInfo.imgHpTheir = new Sprite { name = "hp_their" };
        return publicInfo;
    }

    static void Bar(GameObject all, GameObject fill, float y)
    {
        all.transform.localPosition = new Vector3(0f, y, 0f);
        fill.transform.SetParent(all.transform, false);
        fill.AddComponent<SpriteRenderer>();
    }

    static void Body(BoxCollider2D box, float width, float height)
    {
        box.size = new Vector2(width, height);
        box.offset = new Vector2(0f, height / 2f);
    }

    /// <summary>A projectile: falling body, trigger box, hit effect and icon children.</summary>
    public static GameObject BuildWeapon(int id, Type weaponType)
    {
        GameObject root = EngineHost.NewPrefab("Weapon" + skeletonNames[id - FIRST_ID], typeof(Rigidbody2D), typeof(BoxCollider2D), weaponType);
        BoxCollider2D box = root.GetComponent<BoxCollider2D>();
        box.isTrigger = true;
        box.size = new Vector2(0.4f, 0.2f);
        EngineHost.FillFields((MonoBehaviour)root.GetComponent(weaponType));
        return root;
    }
}
