using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// The player's saved profile: one id-to-count store (balances, BaseDataUserID values, card pieces,
/// items, quest counters), the owned heroes, the crews, the tower upgrades and the campaign stars.
/// Everything is kept as one JSON string in PlayerPrefs under KEY_PROFILE, written after every
/// change and read back on construction. UpdateData is raised after every change with the
/// BaseDataUserID (or item id) that changed, -1 for anything else.
/// </summary>
public class ProfileUserController
{
    public static Action<int> UpdateData;

    public const string KEY_PROFILE = "UserProfile";
    public const int NUMBER_CREW = 3;

    /// <summary>
    /// Hero id that the tutorial battle summons; it is always in a new player's first crew.
    /// </summary>
    public const int ID_HERO_TUTORIAL = 60;

    public List<HeroesInventory> listHeroes = new List<HeroesInventory>();
    public List<TowerUpgradeInventory> listTowerUpgrader = new List<TowerUpgradeInventory>();
    public Dictionary<string, int> dicLevelsCampaign = new Dictionary<string, int>();
    public List<HeroCrew> listCrew = new List<HeroCrew>();

    private Dictionary<int, int> dicItems = new Dictionary<int, int>();
    private Dictionary<int, HeroesInventory> dicLockedHeroes = new Dictionary<int, HeroesInventory>();
    private ShopDataController shopData;

    private static readonly JsonSerializerOptions jsonOptions = new JsonSerializerOptions { IncludeFields = true };

    /// <summary>
    /// Reads the saved profile; without one, makes a new player's profile from the shop data and
    /// saves it.
    /// </summary>
    public ProfileUserController(ShopDataController shopData)
    {
        this.shopData = shopData;
        if (!Load())
        {
            CreateNewProfile();
            Save();
        }
    }

    #region BALANCES
    public int coin { get { return GetQuantityItem((int)BaseDataUserID.ID_COIN); } }
    public int gem { get { return GetQuantityItem((int)BaseDataUserID.ID_GEM); } }
    public int stamina { get { return GetQuantityItem((int)BaseDataUserID.ID_STAMINA); } }
    public int commonKey { get { return GetQuantityItem((int)BaseDataUserID.ID_COMMON_KEY); } }
    public int mysteryKey { get { return GetQuantityItem((int)BaseDataUserID.ID_MYSTERY_KEY); } }

    public void AddCoin(int amount) { AddQuantityItem((int)BaseDataUserID.ID_COIN, amount); }
    public void AddGem(int amount) { AddQuantityItem((int)BaseDataUserID.ID_GEM, amount); }
    public void AddStamina(int amount) { AddQuantityItem((int)BaseDataUserID.ID_STAMINA, amount); }
    public void AddCommonKey(int amount) { AddQuantityItem((int)BaseDataUserID.ID_COMMON_KEY, amount); }
    public void AddMysteryKey(int amount) { AddQuantityItem((int)BaseDataUserID.ID_MYSTERY_KEY, amount); }

    public bool IsEnoughCoin(int price)
    {
        return coin >= price;
    }

    /// <summary>
    /// Keys of a chest: the mystery chest uses mystery keys, the other chests common keys.
    /// </summary>
    public int GetKey(typeOfChest chest)
    {
        if (chest == typeOfChest.MYSTERY_CHEST) return mysteryKey;
        return commonKey;
    }

    /// <summary>
    /// One free key for that chest (from its regen timer).
    /// </summary>
    public void AddKeyFromChest(typeOfChest chest)
    {
        if (chest == typeOfChest.MYSTERY_CHEST) AddMysteryKey(1);
        else AddCommonKey(1);
    }

    /// <summary>
    /// Interstitials stop once the player has made a purchase (ID_USER_DATA_TIME_PURCHASE counts
    /// them).
    /// </summary>
    public bool IsAllowShowAds()
    {
        return GetQuantityItem((int)BaseDataUserID.ID_USER_DATA_TIME_PURCHASE) == 0;
    }
    #endregion

    #region ITEM STORE
    /// <summary>
    /// The count under an id. The owned-equipment quest counters (ProcessQuestTypeId.OWN_*_ITEM)
    /// are not stored: they count the items of that rarity held now.
    /// </summary>
    public int GetQuantityItem(int id)
    {
        Rarity rarityOwned;
        if (IsOwnItemQuest(id, out rarityOwned)) return CountItemsOfRarity(rarityOwned);
        int value;
        if (dicItems.TryGetValue(id, out value)) return value;
        return 0;
    }

    static bool IsOwnItemQuest(int id, out Rarity rarity)
    {
        rarity = Rarity.COMMON;
        switch ((ProcessQuestTypeId)id)
        {
            case ProcessQuestTypeId.OWN_COMMON_ITEM: rarity = Rarity.COMMON; return true;
            case ProcessQuestTypeId.OWN_NORMAL_ITEM: rarity = Rarity.NORMAL; return true;
            case ProcessQuestTypeId.OWN_RARE_ITEM: rarity = Rarity.RARE; return true;
            case ProcessQuestTypeId.OWN_EPIC_ITEM: rarity = Rarity.EPIC; return true;
            case ProcessQuestTypeId.OWN_LEGENDARY_ITEM: rarity = Rarity.LEGENDARY; return true;
        }
        return false;
    }

    int CountItemsOfRarity(Rarity rarity)
    {
        int count = 0;
        int value;
        for (int i = 0; i < shopData.listDataItems.Count; i++)
        {
            if (shopData.listDataItems[i].theRarity != rarity) continue;
            if (dicItems.TryGetValue(shopData.listDataItems[i].id, out value)) count += value;
        }
        return count;
    }

    public void AddQuantityItem(int id, int delta)
    {
        SetQuantityItem(id, GetQuantityItem(id) + delta);
    }

    public void SetQuantityItem(int id, int value)
    {
        SetItemNoSave(id, value);
        Save();
        RaiseUpdate(id);
    }

    void SetItemNoSave(int id, int value)
    {
        dicItems[id] = value;
    }
    #endregion

    #region LEVEL
    /// <summary>
    /// Player level, from 1.
    /// </summary>
    public int LevelUser
    {
        get { return Mathf.Max(1, GetQuantityItem((int)BaseDataUserID.ID_USER_DATA_LEVEL)); }
    }

    /// <summary>
    /// Adds exp and levels up while the exp reaches the table entry of the current level (shop
    /// listDataExchange[3].exchangeBoard[level], the same value the exp bar divides by); each
    /// level-up spends that entry. DataController.LevelUp is raised once per level gained, after the
    /// profile is saved. The level stops where the exp table or the level-up rewards end.
    /// </summary>
    public void AddExp(int amount)
    {
        if (amount <= 0) return;
        int exp = GetQuantityItem((int)BaseDataUserID.ID_USER_DATA_PLAYER_EXP) + amount;
        int level = LevelUser;
        int[] board = shopData.listDataExchange[3].exchangeBoard;
        int maxLevel = GetMaxLevel(board);
        List<int> listLevelGained = new List<int>();
        while (level < maxLevel && board[level] > 0 && exp >= board[level])
        {
            exp -= board[level];
            level++;
            listLevelGained.Add(level);
        }
        SetItemNoSave((int)BaseDataUserID.ID_USER_DATA_PLAYER_EXP, exp);
        SetItemNoSave((int)BaseDataUserID.ID_USER_DATA_LEVEL, level);
        Save();
        RaiseUpdate((int)BaseDataUserID.ID_USER_DATA_PLAYER_EXP);
        if (listLevelGained.Count == 0) return;
        RaiseUpdate((int)BaseDataUserID.ID_USER_DATA_LEVEL);
        for (int i = 0; i < listLevelGained.Count; i++)
        {
            DataController.LevelUp(listLevelGained[i]);
        }
    }

    /// <summary>
    /// Highest reachable level: the exp bar must still find board[level], and the level-up reward
    /// of the new level (listLevelUpReward[level - 1]) must exist.
    /// </summary>
    int GetMaxLevel(int[] board)
    {
        int max = board.Length - 1;
        if (shopData.listLevelUpReward.Count < max)
        {
            max = shopData.listLevelUpReward.Count;
        }
        return max;
    }
    #endregion

    #region HEROES
    public bool IsThisHeroUnlocked(int heroId)
    {
        return FindHero(heroId) != null;
    }

    /// <summary>
    /// The owned hero; for a hero not owned, a locked stand-in (level 1, rarity 0) that is not part
    /// of listHeroes.
    /// </summary>
    public HeroesInventory GetHeroInventory(int heroId)
    {
        HeroesInventory hero = FindHero(heroId);
        if (hero != null) return hero;
        if (!dicLockedHeroes.TryGetValue(heroId, out hero))
        {
            hero = new HeroesInventory(heroId, 0);
            dicLockedHeroes.Add(heroId, hero);
        }
        return hero;
    }

    /// <summary>
    /// Adds a hero the player does not own yet; a hero already owned is left as it is.
    /// </summary>
    public void AddNewHero(HeroesInventory hero)
    {
        if (hero == null || IsThisHeroUnlocked(hero.id)) return;
        listHeroes.Add(hero);
        dicLockedHeroes.Remove(hero.id);
        GameMannager.IsHasNewHero = true;
        Save();
        RaiseUpdate(-1);
    }

    /// <summary>
    /// Counts a troop joining (isAdd) or leaving the army, for the troop-count quest. Called with
    /// the card's start rarity just before AddNewHero.
    /// </summary>
    public void AddNewTroopRarity(Rarity rarity, bool isAdd)
    {
        AddQuantityItem((int)ProcessQuestTypeId.TOTAL_TROOPS, isAdd ? 1 : -1);
    }

    /// <summary>
    /// Pays the card pieces and raises the hero's rarity by one.
    /// </summary>
    public void EvolveCharacter(int heroId, int pieces)
    {
        HeroesInventory hero = FindHero(heroId);
        if (hero == null) return;
        int idCard = GetIdCard(heroId);
        SetItemNoSave(idCard, GetQuantityItem(idCard) - pieces);
        hero.levelRarity++;
        Save();
        RaiseUpdate(idCard);
        RaiseUpdate(-1);
    }

    /// <summary>
    /// Pays the coins and sets the hero's level.
    /// </summary>
    public void PowerUpCharacter(int heroId, int toLevel, int cost)
    {
        HeroesInventory hero = FindHero(heroId);
        if (hero == null) return;
        SetItemNoSave((int)BaseDataUserID.ID_COIN, coin - cost);
        hero.level = toLevel;
        Save();
        RaiseUpdate((int)BaseDataUserID.ID_COIN);
        RaiseUpdate(-1);
    }

    /// <summary>
    /// One star more, after the current combo row is complete; at most DataController.MAX_STAR.
    /// </summary>
    public void AddStar(int heroId)
    {
        HeroesInventory hero = FindHero(heroId);
        if (hero == null || hero.star >= DataController.MAX_STAR) return;
        hero.star++;
        Save();
        RaiseUpdate(-1);
    }

    /// <summary>
    /// Puts one of the player's items into the slot (x = star row, y = position); the item leaves
    /// the inventory.
    /// </summary>
    public void EquipItem(int heroId, Int2 slot, int itemId)
    {
        HeroesInventory hero = FindHero(heroId);
        if (hero == null) return;
        hero.EquipItem(slot);
        SetItemNoSave(itemId, GetQuantityItem(itemId) - 1);
        Save();
        RaiseUpdate(itemId);
        RaiseUpdate(-1);
    }

    public int[] GetListLevelSkill(int heroId)
    {
        return GetHeroInventory(heroId).levelSkill;
    }

    public ComboSkillState GetHeroCurrentCombo(int heroId)
    {
        return GetHeroInventory(heroId).GetCurrentComboState();
    }

    /// <summary>
    /// Raises a skill by one level and charges its price, the one the skill panel shows: current
    /// skill level × heroesSkillUpCost.exchangeBoard[skill]. Nothing happens without the coins.
    /// </summary>
    public void UpgradeSkillLevelHero(int heroId, int skillIndex)
    {
        HeroesInventory hero = FindHero(heroId);
        if (hero == null) return;
        int price = GetPriceUpgradeSkill(hero, skillIndex);
        if (coin < price) return;
        SetItemNoSave((int)BaseDataUserID.ID_COIN, coin - price);
        hero.UpgradeSkill(skillIndex);
        Save();
        RaiseUpdate((int)BaseDataUserID.ID_COIN);
        RaiseUpdate(-1);
    }

    public int GetPriceUpgradeSkill(HeroesInventory hero, int skillIndex)
    {
        return hero.levelSkill[skillIndex] * shopData.heroesSkillUpCost.exchangeBoard[skillIndex];
    }

    HeroesInventory FindHero(int heroId)
    {
        for (int i = 0; i < listHeroes.Count; i++)
        {
            if (listHeroes[i].id == heroId) return listHeroes[i];
        }
        return null;
    }

    int GetIdCard(int heroId)
    {
        return shopData.listDataCards[DataConfig.HASH_ID_HEORES[heroId]].id;
    }
    #endregion

    #region CREWS
    /// <summary>
    /// The crew in use (ID_USER_DATA_CURRENT_GROUP_DECK).
    /// </summary>
    public int CurrentGroup
    {
        get { return GetQuantityItem((int)BaseDataUserID.ID_USER_DATA_CURRENT_GROUP_DECK); }
        set
        {
            GetHeroCrew(value);
            SetQuantityItem((int)BaseDataUserID.ID_USER_DATA_CURRENT_GROUP_DECK, value);
        }
    }

    /// <summary>
    /// The tower skill in use, a CardSpecialSkill value (ID_USER_DATA_CURRENT_TOWER_SKILL).
    /// </summary>
    public int idSkillBuilder
    {
        get { return GetQuantityItem((int)BaseDataUserID.ID_USER_DATA_CURRENT_TOWER_SKILL); }
        set { SetQuantityItem((int)BaseDataUserID.ID_USER_DATA_CURRENT_TOWER_SKILL, value); }
    }

    /// <summary>
    /// The live crew object of the current group; edits to it are kept by SaveDataGroupCard.
    /// </summary>
    public HeroCrew GetCurrentHeroDeck()
    {
        return GetHeroCrew(CurrentGroup);
    }

    /// <summary>
    /// The live crew object of a group (created empty when missing).
    /// </summary>
    public HeroCrew GetHeroCrew(int group)
    {
        if (group < 0) group = 0;
        while (listCrew.Count <= group)
        {
            listCrew.Add(new HeroCrew());
        }
        return listCrew[group];
    }

    public void SaveDataGroupCard()
    {
        Save();
        RaiseUpdate(-1);
    }
    #endregion

    #region TOWERS
    /// <summary>
    /// The saved upgrade of a tower part (created at level 1 when missing).
    /// </summary>
    public TowerUpgradeInventory GetTowerUpgradeInven(int id)
    {
        for (int i = 0; i < listTowerUpgrader.Count; i++)
        {
            if (listTowerUpgrader[i].id == id) return listTowerUpgrader[i];
        }
        TowerUpgradeInventory tower = new TowerUpgradeInventory(id, 1);
        listTowerUpgrader.Add(tower);
        Save();
        return tower;
    }

    /// <summary>
    /// One level more on the same object GetTowerUpgradeInven returns.
    /// </summary>
    public void LevelUpTowerPower(int id)
    {
        TowerUpgradeInventory tower = GetTowerUpgradeInven(id);
        tower.level++;
        Save();
        RaiseUpdate(-1);
    }
    #endregion

    #region CAMPAIGN
    /// <summary>
    /// Stars of a level, by StringHelper.keyLevelId; 0 when never cleared.
    /// </summary>
    public int GetStarLevel(string key)
    {
        int star;
        if (dicLevelsCampaign.TryGetValue(key, out star)) return star;
        return 0;
    }

    public void SetStarLevel(string key, int stars)
    {
        dicLevelsCampaign[key] = stars;
        Save();
        RaiseUpdate(-1);
    }
    #endregion

    #region NEW PROFILE
    public const int START_COIN = 2000;
    public const int START_GEM = 50;
    public const int START_STAMINA = 30;
    public const int START_MAX_STAMINA = 30;
    public const int START_COMMON_KEY = 1;
    public const int START_MYSTERY_KEY = 1;

    /// <summary>
    /// How many heroes a new player owns: the tutorial hero plus the first heroes (in shop order)
    /// whose card starts at the lowest rarity.
    /// </summary>
    public const int START_NUMBER_HEROES = 3;

    /// <summary>
    /// A new player's profile. Balances: START_* above; level 1, 0 exp, VIP 0, crew 0, tower skill 0.
    /// Heroes: hero 60 (the tutorial's) and the first other heroes of listDataHeroes whose card
    /// starts at the lowest rarity, up to START_NUMBER_HEROES, each at its card's start rarity,
    /// level 1, no star; all of them in the first crew. Every tower upgrade of the shop at level 1.
    /// No stars.
    /// </summary>
    public void CreateNewProfile()
    {
        dicItems.Clear();
        listHeroes.Clear();
        listCrew.Clear();
        listTowerUpgrader.Clear();
        dicLevelsCampaign.Clear();
        dicLockedHeroes.Clear();

        SetItemNoSave((int)BaseDataUserID.ID_COIN, START_COIN);
        SetItemNoSave((int)BaseDataUserID.ID_GEM, START_GEM);
        SetItemNoSave((int)BaseDataUserID.ID_STAMINA, START_STAMINA);
        SetItemNoSave((int)BaseDataUserID.ID_COMMON_KEY, START_COMMON_KEY);
        SetItemNoSave((int)BaseDataUserID.ID_MYSTERY_KEY, START_MYSTERY_KEY);
        SetItemNoSave((int)BaseDataUserID.ID_USER_DATA_MAX_STAMINA, START_MAX_STAMINA);
        SetItemNoSave((int)BaseDataUserID.ID_USER_DATA_LEVEL, 1);
        SetItemNoSave((int)BaseDataUserID.ID_USER_DATA_PLAYER_EXP, 0);
        SetItemNoSave((int)BaseDataUserID.ID_USER_DATA_VIP_LEVEL, 0);
        SetItemNoSave((int)BaseDataUserID.ID_USER_DATA_CURRENT_GROUP_DECK, 0);
        SetItemNoSave((int)BaseDataUserID.ID_USER_DATA_CURRENT_TOWER_SKILL, 0);

        for (int i = 0; i < NUMBER_CREW; i++)
        {
            listCrew.Add(new HeroCrew());
        }

        List<int> listStartHeroes = GetStartHeroes();
        HeroCrew firstCrew = listCrew[0];
        for (int i = 0; i < listStartHeroes.Count; i++)
        {
            int idHero = listStartHeroes[i];
            listHeroes.Add(new HeroesInventory(idHero, GetStartRarity(idHero)));
            if (i < firstCrew.crew.Length) firstCrew.crew[i] = (IDHeroes)idHero;
        }
        SetItemNoSave((int)ProcessQuestTypeId.TOTAL_TROOPS, listHeroes.Count);

        for (int i = 0; i < shopData.listTowerUpgrade.Count; i++)
        {
            listTowerUpgrader.Add(new TowerUpgradeInventory(shopData.listTowerUpgrade[i].id, 1));
        }
    }

    List<int> GetStartHeroes()
    {
        List<int> list = new List<int>();
        list.Add(ID_HERO_TUTORIAL);
        int lowest = int.MaxValue;
        for (int i = 0; i < shopData.listDataCards.Count; i++)
        {
            int rarity = (int)shopData.listDataCards[i].theStartRarity;
            if (rarity > 0 && rarity < lowest) lowest = rarity;
        }
        for (int i = 0; i < shopData.listDataHeroes.Count && i < shopData.listDataCards.Count; i++)
        {
            if (list.Count >= START_NUMBER_HEROES) break;
            int idHero = shopData.listDataHeroes[i].id;
            if (list.Contains(idHero)) continue;
            if ((int)shopData.listDataCards[i].theStartRarity != lowest) continue;
            list.Add(idHero);
        }
        return list;
    }

    /// <summary>
    /// The start rarity of the hero's card.
    /// </summary>
    int GetStartRarity(int idHero)
    {
        return (int)shopData.listDataCards[DataConfig.HASH_ID_HEORES[idHero]].theStartRarity;
    }
    #endregion

    #region SAVE
    public class SavedHero
    {
        public int id;
        public int level;
        public int levelRarity;
        public int star;
        public int[] levelSkill;
        public List<List<bool>> combos;
    }

    public class SavedTower
    {
        public int id;
        public int level;
    }

    public class SavedProfile
    {
        public Dictionary<int, int> items;
        public List<SavedHero> heroes;
        public List<int[]> crews;
        public List<SavedTower> towers;
        public Dictionary<string, int> levels;
    }

    /// <summary>
    /// Writes the whole profile to PlayerPrefs[KEY_PROFILE] and saves the PlayerPrefs.
    /// </summary>
    public void Save()
    {
        SavedProfile saved = new SavedProfile();
        saved.items = new Dictionary<int, int>(dicItems);
        saved.heroes = new List<SavedHero>();
        for (int i = 0; i < listHeroes.Count; i++)
        {
            HeroesInventory hero = listHeroes[i];
            SavedHero savedHero = new SavedHero();
            savedHero.id = hero.id;
            savedHero.level = hero.level;
            savedHero.levelRarity = hero.levelRarity;
            savedHero.star = hero.star;
            savedHero.levelSkill = hero.levelSkill;
            savedHero.combos = new List<List<bool>>();
            for (int j = 0; j < hero.listComboSkillState.Count; j++)
            {
                savedHero.combos.Add(hero.listComboSkillState[j].itemsState);
            }
            saved.heroes.Add(savedHero);
        }
        saved.crews = new List<int[]>();
        for (int i = 0; i < listCrew.Count; i++)
        {
            IDHeroes[] crew = listCrew[i].crew;
            int[] ids = new int[crew.Length];
            for (int j = 0; j < crew.Length; j++) ids[j] = (int)crew[j];
            saved.crews.Add(ids);
        }
        saved.towers = new List<SavedTower>();
        for (int i = 0; i < listTowerUpgrader.Count; i++)
        {
            SavedTower savedTower = new SavedTower();
            savedTower.id = listTowerUpgrader[i].id;
            savedTower.level = listTowerUpgrader[i].level;
            saved.towers.Add(savedTower);
        }
        saved.levels = new Dictionary<string, int>(dicLevelsCampaign);

        PlayerPrefs.SetString(KEY_PROFILE, JsonSerializer.Serialize(saved, jsonOptions));
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Reads PlayerPrefs[KEY_PROFILE]; false when there is none.
    /// </summary>
    bool Load()
    {
        if (!PlayerPrefs.HasKey(KEY_PROFILE)) return false;
        SavedProfile saved = JsonSerializer.Deserialize<SavedProfile>(PlayerPrefs.GetString(KEY_PROFILE), jsonOptions);

        dicItems = saved.items;
        listHeroes.Clear();
        for (int i = 0; i < saved.heroes.Count; i++)
        {
            SavedHero savedHero = saved.heroes[i];
            List<ComboSkillState> combos = new List<ComboSkillState>();
            for (int j = 0; j < savedHero.combos.Count; j++)
            {
                ComboSkillState state = new ComboSkillState();
                state.itemsState = savedHero.combos[j];
                combos.Add(state);
            }
            listHeroes.Add(new HeroesInventory(savedHero.id, savedHero.levelRarity, savedHero.level, savedHero.star, combos, savedHero.levelSkill));
        }
        listCrew.Clear();
        for (int i = 0; i < saved.crews.Count; i++)
        {
            HeroCrew crew = new HeroCrew();
            int[] ids = saved.crews[i];
            for (int j = 0; j < ids.Length; j++) crew.crew[j] = (IDHeroes)ids[j];
            listCrew.Add(crew);
        }
        listTowerUpgrader.Clear();
        for (int i = 0; i < saved.towers.Count; i++)
        {
            listTowerUpgrader.Add(new TowerUpgradeInventory(saved.towers[i].id, saved.towers[i].level));
        }
        dicLevelsCampaign = saved.levels;
        dicLockedHeroes.Clear();
        return true;
    }
    #endregion

    static void RaiseUpdate(int id)
    {
        if (UpdateData != null) UpdateData(id);
    }
}
