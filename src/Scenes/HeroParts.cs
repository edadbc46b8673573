using UnityEngine;

/// <summary>
/// Each hero's own children in place of its prefab's: effect objects, points, hitboxes and the
/// weapons it carries (HeroPrefabs calls it on every unit and weapon it builds).
/// </summary>
public static class HeroParts
{
    /// <summary>How far ahead the melee box reaches for heroes whose short hit is that box but whose
    /// short range is long: Archer, Bat, Dwarf Hunter, Ogre Cannon, Sky Mage, Mini Thor, Spider, Iron Man,
    /// Centaur (0: the default box).
    /// The Ogre Cannon's special hits with the same box and is picked up to its 7.1 range, so its box
    /// spans that range.</summary>
    static readonly float[] shortReach = { 5.4f, 0f, 2.6f, 0f, 5.7f, 0f, 0f, 0f, 7.1f, 0f, 0f, 0f, 3.7f, 0f, 0f, 0f, 0f, 5f, 0f, 4f, 0f, 0f, 5.5f, 0f, 6f };

    public static void AddUnitParts(int id, GameObject root)
    {
        EngineHost.FillFields(root.GetComponent<BaseCharacterController>());
        Transform t = root.transform;
        float reach = shortReach[id - HeroPrefabs.FIRST_ID];
        if (reach > 0f)
        {
            PublicInfoCharacter info = root.GetComponent<PublicInfoCharacter>();
            info.pointAttack1.localPosition = new Vector3(-reach / 2f, 0.8f, 0f);
            info.rangeBoxAttack1 = new Vector2(reach, 1.6f);
        }
        switch (id - HeroPrefabs.FIRST_ID)
        {
            case 9:
                root.GetComponent<GolemController>().pointAttackS3.localPosition = new Vector3(-1.75f, 0.8f, 0f);
                break;
            case 12:
                WeaponSkyMageController ray = Hitbox<WeaponSkyMageController>(t, "SkyMageRay", 0f, 4f);
                ray.box2D = ray.GetComponent<BoxCollider2D>();
                root.GetComponent<SkyMageController>().weaponController = ray;
                break;
            case 18:
                root.GetComponent<GreatHornController>().weaponGreatHornController = Hitbox<WeaponGreatHornController>(t, "Horn", 0f, 1.2f);
                break;
            case 19:
                ObjectPoolManager.dicPrefabWeapon[id] = SpiderToxic();
                break;
            case 20:
                Transform axe = root.GetComponent<PublicInfoAxe>().transAttackThrowAxe;
                Trigger(axe.gameObject, 2.2f).enabled = false;
                axe.gameObject.AddComponent<WeaponAxeController>();
                break;
            case 21:
                FxS3StaticController fx = LobbyPanels.Node(t, "FxS3Static").AddComponent<FxS3StaticController>();
                for (int i = 0; i < 3; i++)
                {
                    fx.listTransFX.Add(LobbyPanels.Node(fx.transform, "Fx" + i).transform);
                    fx.listTransFX[i].localPosition = new Vector3(0.6f * i - 0.6f, 2.4f + 0.3f * (i % 2), 0f);
                }
                root.GetComponent<FrozenKingController>().objFxS3Static = fx;
                break;
            case 22:
                root.GetComponent<IronManController>().transPosS3.localPosition = new Vector3(-1f, 0.8f, 0f);
                break;
        }
    }

    public static void AddWeaponParts(int id, GameObject root)
    {
        if (root.GetComponent<RocketMiniThorController>() != null || root.GetComponent<BallFireMage>() != null
            || root.GetComponent<BulletSpiderGreen>() != null || root.GetComponent<BulletHunterController>() != null)
            root.GetComponent<Rigidbody2D>().gravityScale = 0f;
        if (root.GetComponent<WeaponS3KingFrozenController>() != null)
        {
            root.GetComponent<Rigidbody2D>().gravityScale = 0f;
            Trigger(root, 6f);
        }
    }

    static BoxCollider2D Trigger(GameObject o, float width)
    {
        BoxCollider2D box = o.GetComponent<BoxCollider2D>() ?? o.AddComponent<BoxCollider2D>();
        box.isTrigger = true;
        box.size = new Vector2(width, 1.6f);
        box.offset = new Vector2(-width / 2f, 0.8f);
        return box;
    }

    static T Hitbox<T>(Transform parent, string name, float x, float width) where T : Component
    {
        GameObject o = LobbyPanels.Node(parent, name);
        o.transform.localPosition = new Vector3(x, 0f, 0f);
        Trigger(o, width);
        return o.AddComponent<T>();
    }

    /// <summary>The poison area: no body or trigger on the root (its touches would reach the root's
    /// weapon), a child that checks what it touches.</summary>
    static GameObject SpiderToxic()
    {
        GameObject root = EngineHost.NewPrefab("WeaponSpider", typeof(WeaponToxicSpider));
        WeaponToxicSpider toxic = root.GetComponent<WeaponToxicSpider>();
        EngineHost.FillFields(toxic);
        GameObject check = LobbyPanels.Node(root.transform, "CheckCollision");
        Trigger(check, 2.5f).offset = new Vector2(1.25f, 0.8f);
        check.AddComponent<WeaponCheckCollision>().weaponToxic = toxic;
        return root;
    }
}
