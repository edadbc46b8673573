using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pools of the battle: one unit pool and one projectile pool per hero id, and the in-game
/// object pools (ice block, ice shard, effects) by PropertiesInGameEnumFx index.
/// Unit and projectile prefabs are registered by the scene code in the static dictionaries below
/// before the battle starts (the scene controller adds this component and calls Init in its
/// Start); in-game object prefabs are DataResourceInGame.listObjInGame.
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

    public Dictionary<int, Pool> dicPoolCharacter = new Dictionary<int, Pool>();

    public Dictionary<int, Pool> dicPoolWeapon = new Dictionary<int, Pool>();

    public Dictionary<int, Pool> dicPoolObjectInGame = new Dictionary<int, Pool>();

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

        List<GameObject> listObjInGame = DataController.Instance.dataResourceIngame.listObjInGame;
        for (int i = 0; i < listObjInGame.Count; i++)
            dicPoolObjectInGame[i] = new Pool(listObjInGame[i]);
    }

    /// <summary>
    /// An inactive unit of the hero with InitConstant(heroId) run.
    /// </summary>
    public BaseCharacterController SpawnCharacter(int heroId)
    {
        Pool pool = dicPoolCharacter[heroId];

        BaseCharacterController character = pool.Take() as BaseCharacterController;
        if (character != null)
            return character;

        GameObject obj = pool.Create(delegate (GameObject newObj)
        {
            // Set before the copy is switched off: OnDisable looks up the pool by this id.
            newObj.GetComponent<BaseCharacterController>().idCharacter = heroId;
        });

        character = obj.GetComponent<BaseCharacterController>();
        character.InitConstant(heroId);
        return character;
    }

    /// <summary>
    /// An inactive projectile of the hero's weapon with InitConstant(heroId) run.
    /// </summary>
    public BaseWeaponController SpawnWeapon(int heroId)
    {
        Pool pool = dicPoolWeapon[heroId];

        BaseWeaponController weapon = pool.Take() as BaseWeaponController;
        if (weapon != null)
            return weapon;

        GameObject obj = pool.Create(delegate (GameObject newObj)
        {
            newObj.GetComponent<BaseWeaponController>().InitConstant(heroId);
        });

        return obj.GetComponent<BaseWeaponController>();
    }

    /// <summary>
    /// An inactive in-game object of the given index (PropertiesInGameEnumFx), a copy of
    /// listObjInGame[index] of the DataController's DataResourceInGame (pooled by Init).
    /// </summary>
    public GameObject SpawnObjInGame(int index, DataResourceInGame dataResource)
    {
        Pool pool = dicPoolObjectInGame[index];
        GameObject obj = pool.Take() as GameObject;
        if (obj != null)
            return obj;

        return pool.Create(null);
    }

    private void AddPool(Dictionary<int, Pool> dicPool, Dictionary<int, GameObject> dicPrefab, int key)
    {
        GameObject prefab;
        dicPrefab.TryGetValue(key, out prefab);
        dicPool[key] = new Pool(prefab);
    }
}
