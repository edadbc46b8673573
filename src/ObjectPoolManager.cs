using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pools of the battle: one unit pool and one projectile pool per hero id, and the in-game
/// object pools (ice block, ice shard, effects) by index.
/// The prefabs are registered by the scene code in the static dictionaries below before the
/// battle starts (the scene controller adds this component and calls Init in its Start).
/// Spawned objects come back inactive; the caller places and activates them, and their
/// OnDisable stores them back.
/// </summary>
public class ObjectPoolManager : MonoBehaviour
{
    public static ObjectPoolManager instance;

    /// <summary>
    /// Unit prefab by hero id: root with the hero's BaseCharacterController subclass.
    /// </summary>
    public static Dictionary<int, GameObject> dicPrefabCharacter = new Dictionary<int, GameObject>();

    /// <summary>
    /// Projectile prefab by hero id: root with the hero's BaseWeaponController subclass. Heroes
    /// that shoot nothing have none.
    /// </summary>
    public static Dictionary<int, GameObject> dicPrefabWeapon = new Dictionary<int, GameObject>();

    /// <summary>
    /// In-game object prefab by index: 0 ice block (IceFrozenKing), 2 ice shard
    /// (WeaponS2KingFrozenController), (int)PropertiesInGameEnumFx.FX_BOOM_SPIDER_GREEN_EXPLOSION
    /// the green spider's blast (ExplosionGreenSpider).
    /// </summary>
    public static Dictionary<int, GameObject> dicPrefabObjInGame = new Dictionary<int, GameObject>();

    public Dictionary<int, Pool> dicPoolCharacter = new Dictionary<int, Pool>();

    public Dictionary<int, Pool> dicPoolWeapon = new Dictionary<int, Pool>();

    public Dictionary<int, Pool> dicPoolObjectInGame = new Dictionary<int, Pool>();

    /// <summary>
    /// Index of the ice block pool, the one IceFrozenKing.OnDisable always uses.
    /// </summary>
    private const int INDEX_OBJ_ICE_BLOCK = 0;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// heroIds: the ids of both sides (-1 and repeats skipped). Every key an OnDisable can use
    /// exists afterwards.
    /// </summary>
    public void Init(List<int> heroIds)
    {
        instance = this;

        dicPoolCharacter = new Dictionary<int, Pool>();
        dicPoolWeapon = new Dictionary<int, Pool>();
        dicPoolObjectInGame = new Dictionary<int, Pool>();

        for (int i = 0; i < heroIds.Count; i++)
        {
            int id = heroIds[i];
            if (id == -1 || dicPoolCharacter.ContainsKey(id))
                continue;

            AddPool(dicPoolCharacter, dicPrefabCharacter, id);
            AddPool(dicPoolWeapon, dicPrefabWeapon, id);
        }

        foreach (KeyValuePair<int, GameObject> pair in dicPrefabObjInGame)
            AddPool(dicPoolObjectInGame, dicPrefabObjInGame, pair.Key);

        if (!dicPoolObjectInGame.ContainsKey(INDEX_OBJ_ICE_BLOCK))
            AddPool(dicPoolObjectInGame, dicPrefabObjInGame, INDEX_OBJ_ICE_BLOCK);
    }

    /// <summary>
    /// An inactive unit of the hero with InitConstant(heroId) run.
    /// </summary>
    public BaseCharacterController SpawnCharacter(int heroId)
    {
        Pool pool = GetPool(dicPoolCharacter, dicPrefabCharacter, heroId);

        BaseCharacterController character = pool.Take() as BaseCharacterController;
        if (character != null)
            return character;

        GameObject obj = pool.Create(delegate (GameObject newObj)
        {
            // Set before the copy is switched off: OnDisable looks up the pool by this id.
            BaseCharacterController newCharacter = newObj.GetComponent<BaseCharacterController>();
            if (newCharacter != null)
                newCharacter.idCharacter = heroId;
        });

        if (obj == null)
        {
            Debug.LogError("ObjectPoolManager: no unit prefab for hero " + heroId);
            return null;
        }

        character = obj.GetComponent<BaseCharacterController>();
        character.InitConstant(heroId);
        return character;
    }

    /// <summary>
    /// An inactive projectile of the hero's weapon with InitConstant(heroId) run.
    /// </summary>
    public BaseWeaponController SpawnWeapon(int heroId)
    {
        Pool pool = GetPool(dicPoolWeapon, dicPrefabWeapon, heroId);

        BaseWeaponController weapon = pool.Take() as BaseWeaponController;
        if (weapon != null)
            return weapon;

        GameObject obj = pool.Create(delegate (GameObject newObj)
        {
            BaseWeaponController newWeapon = newObj.GetComponent<BaseWeaponController>();
            if (newWeapon != null)
                newWeapon.InitConstant(heroId);
        });

        if (obj == null)
        {
            Debug.LogError("ObjectPoolManager: no weapon prefab for hero " + heroId);
            return null;
        }

        return obj.GetComponent<BaseWeaponController>();
    }

    /// <summary>
    /// An inactive in-game object of the given index. The prefabs are the ones registered in
    /// dicPrefabObjInGame; the data argument is the battle resources the callers hand over.
    /// </summary>
    public GameObject SpawnObjInGame(int index, DataResourceInGame dataResource)
    {
        Pool pool = GetPool(dicPoolObjectInGame, dicPrefabObjInGame, index);

        GameObject obj = pool.Take() as GameObject;
        if (obj != null)
            return obj;

        obj = pool.Create(null);
        if (obj == null)
            Debug.LogError("ObjectPoolManager: no in-game prefab for index " + index);

        return obj;
    }

    private Pool GetPool(Dictionary<int, Pool> dicPool, Dictionary<int, GameObject> dicPrefab, int key)
    {
        Pool pool;
        if (!dicPool.TryGetValue(key, out pool))
            pool = AddPool(dicPool, dicPrefab, key);
        else if (pool.prefab == null)
        {
            // Registered after Init: pick it up now.
            GameObject prefab;
            if (dicPrefab.TryGetValue(key, out prefab))
                pool.prefab = prefab;
        }

        return pool;
    }

    private Pool AddPool(Dictionary<int, Pool> dicPool, Dictionary<int, GameObject> dicPrefab, int key)
    {
        GameObject prefab;
        dicPrefab.TryGetValue(key, out prefab);
        Pool pool = new Pool(prefab, null);
        dicPool[key] = pool;
        return pool;
    }
}
