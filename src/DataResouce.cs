using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;

/// <summary>
/// Pictures and animation data of the menus, found through DataController.dataResource. The
/// per-hero lists are in hero order (DataConfig.HASH_ID_HEORES), listIconItem follows
/// HASH_ID_ITEMS, listSpriteBaseData follows HASH_ID_BASE_DATA and listTowerUpgradeAvatar follows
/// HASH_ID_TOWER_UPGRADE. Rarity lists are 1-based: rarity r is read at r - 1.
/// </summary>
[CreateAssetMenu(menuName = "ScriptableObject/DataResource", fileName = "DataResource.asset")]
public class DataResouce : ScriptableObject
{
    [Header("Heroes")]
    public List<DataAniCharacter> listAniCharacter = new List<DataAniCharacter>();
    public List<SkeletonDataAsset> listDataSkeletonHero = new List<SkeletonDataAsset>();
    public List<Sprite> listIconHeroes = new List<Sprite>();
    /// <summary>By the hero's raceHero value.</summary>
    public List<Sprite> listIconRace = new List<Sprite>();
    /// <summary>By (int)HeroesType.</summary>
    public List<Sprite> listRoleSprite = new List<Sprite>();

    [Header("Items and quests")]
    public List<Sprite> listIconItem = new List<Sprite>();
    public List<Sprite> listIconDailyQuest = new List<Sprite>();
    public List<Sprite> listIconProcessQuest = new List<Sprite>();
    /// <summary>
    /// The chest and market code read [0] coin, [1] gem, [3] common key and [4] mystery key
    /// directly, so the list starts in BaseDataUserID order.
    /// </summary>
    public List<Sprite> listSpriteBaseData = new List<Sprite>();

    /// <summary>By CardSpecialSkill.</summary>
    [Header("Towers and chests")]
    public List<Sprite> listSpriteSkillTower = new List<Sprite>();
    public List<Sprite> listTowerUpgradeAvatar = new List<Sprite>();
    /// <summary>By typeOfChest.</summary>
    public List<Sprite> listImageChest = new List<Sprite>();

    [Header("Rarity frames")]
    public List<Sprite> listOutterRarity = new List<Sprite>();
    public List<Sprite> listMiniOutterRarity = new List<Sprite>();
    public List<Sprite> listOldOutterRarity = new List<Sprite>();
    public List<Sprite> listBorderRarity = new List<Sprite>();
    public List<Sprite> listNewBorderRarity = new List<Sprite>();

    /// <summary>Digits 0 to 9 of the chapter numbers.</summary>
    [Header("Others")]
    public List<Sprite> listNumber = new List<Sprite>();
    public Sprite emptyCard;
    public Sprite fillFull;
    public Sprite fillProcessing;

    public Sprite GetRaceHero(int race)
    {
        return listIconRace[race];
    }

    /// <summary>
    /// rarity is a Rarity value (1-based).
    /// </summary>
    public Sprite GetBorderRarity(int rarity)
    {
        return listBorderRarity[rarity - 1];
    }

    public Sprite GetNewBorderRarity(int rarity)
    {
        return listNewBorderRarity[rarity - 1];
    }

    public Sprite GetNumber(int digit)
    {
        return listNumber[digit];
    }
}
