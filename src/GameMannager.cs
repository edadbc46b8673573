/*
 * Static store of cross-scene session values (next scene name, current campaign level, difficulty
 * and reward) plus PlayerPrefs-backed helpers that survive restarts. The helpers cover daily
 * checks, daily quest reset, daily pack counts with per-copy start times, starter pack flags and
 * process quest indices. Dates are saved as DateTime.ToBinary() strings and read back with
 * long.Parse and DateTime.FromBinary, so a stored value that is not a number string makes the
 * readers throw. The IsAny... methods only read DataController profile and shop data and return
 * true at the first tower or hero that qualifies.
 */
using System.Collections.Generic;

using UnityEngine;


using UnityEngine.SceneManagement;



using System;

public static class GameMannager {
	
	/// <summary>
	/// Empty until LoadSceneWithLoading records a target here.
	/// </summary>
	public static string nameNextScene = string.Empty;
	
	public static string nameSceneStart = "00 MainMenu";

	public static string nameSceneGamePlay = "01 SceneGamePlay";
	
	public static int currentLevelCampaignId;

	public static LevelDifficult levelDifficult;

	public static RewardCampaign currentLevelReward;

	public static bool isWillShowAnim;

	public static int saveNumberWin;

	public static bool IsHasNewHero
	{
		// Stored as 1 or 0; a missing key reads as false.
		get { return PlayerPrefs.GetInt("isHasNewHero", 0) == 1; }
		set { PlayerPrefs.SetInt("isHasNewHero", value ? 1 : 0); }
	}

	/// <summary>
	/// Records the target in nameNextScene, then switches to the scene named by
	/// StringHelper.NAME_SCENE_LOADING; the target scene itself is not loaded by this method.
	/// </summary>
	public static void LoadSceneWithLoading(string sceneName) {
		nameNextScene = sceneName;
		SceneManager.LoadScene(StringHelper.NAME_SCENE_LOADING);
	}
		

	/// <summary>
	/// Only reads the key and never writes it, so it keeps returning true until something stores a
	/// date under KeyNewDay.
	/// </summary>
	public static bool IsNewDayLogin(string KeyNewDay)
	{
		DateTime TimeNow = DateTime.Today;

		if(!PlayerPrefs.HasKey(KeyNewDay)){
			return true;
		}
		else{

			DateTime TimeSaved = DateTime.FromBinary(long.Parse(PlayerPrefs.GetString(KeyNewDay)));

			// Compares only DayOfYear, not the year: a date saved on March 1 and checked on March
			// 1 of the next year counts as the same day and returns false.
			if(TimeSaved.DayOfYear != TimeNow.DayOfYear){
				return true;
			}
		}

		return false;
	}

	public static void SaveFirstDayPlay()
	{
		DateTime TimeNow = DateTime.Today;
		// Overwrites on each call with today's midnight, so the first-day date moves to the day of
		// the latest call.
		PlayerPrefs.SetString("KeyFirstDayPlayGame",TimeNow.ToBinary().ToString());
	}


	public static int GetDayPlayFromFirstDay()
	{
		// Reuses the day-count helper with the first-day key; returns 0 when SaveFirstDayPlay
		// never ran. Because midnight is saved and Now is compared, a save today gives 0 until the
		// next midnight, then 1.
		return GetDayStartActiveDailyPack("KeyFirstDayPlayGame");
	}
	public static bool IsGiftReceived(int id) {
		return (PlayerPrefs.GetInt(string.Format ("DailyQuestReceived{0}",id), 0)) == 1;
	}

	public static void SetReceivedGift(int id, bool isReceived) {
		// Stored as 1 or 0 per quest id; IsGiftReceived reads a missing key as not received.
		PlayerPrefs.SetInt(string.Format ("DailyQuestReceived{0}",id), isReceived ? 1 : 0);	
	}

	/// <summary>
	/// Clears the received flag of every daily quest data entry, then sets the user's quantity of
	/// every shop daily quest item to 0.
	/// </summary>
	public static void ResetDayDailyQuest()
	{
		foreach(DailyQuestData dailyItem in DataController.Instance.shopdataController.listDailyQuestDatas)
		{
			SetReceivedGift(dailyItem.id, false);
		}

		List<ShopDailyQuest> listDailyQuests = DataController.Instance.shopdataController.listShopDailyQuest;
		ProfileUserController userController = DataController.Instance.userController;

		for (int i = 0; i <listDailyQuests.Count ; i++) {
			userController.SetQuantityItem(listDailyQuests[i].id, 0);

		}
	}

	//--------Daily pack

	public static int  GetAmountDailyPack(string id)
	{
		string keyAmount = string.Format("ActiveDailyPack{0}",id);
		// Number of active copies of the pack; 0 when never set.
		return PlayerPrefs.GetInt(keyAmount,0);
	}
	public static void AddNewDailyPack(string id,int amount)
	{
		string keyAmount = string.Format("ActiveDailyPack{0}",id);
		// A negative amount lowers the count; CheckValidateOfDailyPack passes -1 for each expired
		// copy.
		int val = GetAmountDailyPack(id);
		val += amount;
		PlayerPrefs.SetInt(keyAmount,val);
	}

	/// <summary>
	/// The argument is used as the full PlayerPrefs key. Returns whole days elapsed from the stored
	/// time to now, truncated: stored 30 hours ago gives 1. Returns 0 when the key is missing.
	/// </summary>
	public static int GetDayStartActiveDailyPack(string id)
	{
		if(!PlayerPrefs.HasKey(id)){
			return 0;
		}

		DateTime TimeSaved = DateTime.FromBinary(long.Parse(PlayerPrefs.GetString(id)));
		DateTime TimeNow = DateTime.Now;

		return (TimeNow - TimeSaved).Days;
	}

	/// <summary>
	/// Scans copies 0 to amount-1 of a pack, each with its own start-time key. A copy counts as
	/// expired when its age in days reaches dayValidate-1: with dayValidate 7, a copy started 6
	/// days ago is removed.
	/// </summary>
	public static void CheckValidateOfDailyPack(string id,int amount,int dayValidate){

		string key;
		int dayStart = 0 ;
		List<string> listStartTimeActive = new List<string>();
		for (int i = 0; i < amount; i++) {
			key = string.Format("StartDailyDay{0}{1}", id, i);
			dayStart = GetDayStartActiveDailyPack(key);
			if (dayStart >= dayValidate-1) {
				FunctionHelper.ShowDebug("We remove pack" + id + " index" + i);
				AddNewDailyPack(id,-1);
			} else {
				listStartTimeActive.Add (PlayerPrefs.GetString(key));
			}
		}

		// Nothing expired, so the start-time keys are left untouched.
		if(listStartTimeActive.Count == amount) return;

		// Compacts the surviving start times to the lowest indexes: with amount 3 and copy 1
		// expired, copies 0 and 2 are rewritten to indexes 0 and 1.
		for (int i = 0; i < listStartTimeActive.Count; i++) {
			key = string.Format("StartDailyDay{0}{1}", id, i);
			PlayerPrefs.SetString (key, listStartTimeActive[i]);
		}
	}

	public static void SetRewardedDay(string id)
	{
		string key = string.Format("DayDailyRewarded{0}",id);
		// Stores the exact current time, not midnight, which IsThisDayRewarded compares against.
		PlayerPrefs.SetString(key,DateTime.Now.ToBinary().ToString());
	}
	public static bool IsThisDayRewarded(string id)
	{
		string key = string.Format("DayDailyRewarded{0}",id);
		if(!PlayerPrefs.HasKey(key)){
			return false;
		}

		DateTime TimeSaved = DateTime.FromBinary(long.Parse(PlayerPrefs.GetString(key)));

		// Checks less than 24 hours elapsed rather than the same calendar day: rewarded at 23:00
		// and checked at 08:00 the next day gives 0 days and returns true.
		if ((DateTime.Now - TimeSaved).Days == 0) {
			return true;
		}
		return false;
	}

	public static void SetStartDayActiveDailyPack(string  id,int index)
	{
		// Same key format that CheckValidateOfDailyPack reads for copy index.
		string key = string.Format("StartDailyDay{0}{1}", id, index);
		PlayerPrefs.SetString(key,DateTime.Now.ToBinary().ToString());
	}

	public static bool IsAnyTowerAvaiToUpgrade()
	{
		ProfileUserController userController = DataController.Instance.userController;


		//----2 find tower avai to upgrade--

		int i = 0;
		TowerUpgradeInventory profileTower;
		List<ShopTowerUpgrade> listInformationLevelTower = DataController.Instance.shopdataController.listTowerUpgrade;
		for (i = 0; i < listInformationLevelTower.Count; i++) {
			profileTower = userController.GetTowerUpgradeInven(listInformationLevelTower[i].id);
			// Cost of reaching the next level, computed before the cap checks.
			int cost = DataController.GetCoinToPowerUpTowerData (profileTower.level + 1);

			// A tower is skipped as capped only when its level is at or above both the user level
			// and 10: level 8 with user level 5 still qualifies because 8 is below 10.
			if (profileTower.level >= userController.LevelUser && profileTower.level >= 10) {
				continue;
			}
			if (userController.coin < cost) {
				continue;
			}
			return true;

		}
		return false;
	}

	/// <summary>
	/// For each hero, finds its combo item set through DataConfig.HASH_ID_HEORES and its star
	/// value, then returns true when any unfilled slot's item is owned at least once. Slot j in
	/// itemsState is matched to listItem[j] of that set.
	/// </summary>
	public static bool IsAnyHeroesAvaiToEquipItem()
	{
		int i = 0;
		ProfileUserController userController = DataController.Instance.userController;
		HeroesInventory hero;
		List<HeroesInventory> ListHeroesProfile = DataController.Instance.userController.listHeroes;
		ComboSkillState comboSkillState;

	
		int j = 0,idHeroHash = 0,countItem = 0;
		ShopdataComboItem dataComboItem;
		for (i = 0; i < ListHeroesProfile.Count; i++) {
			hero = ListHeroesProfile[i];
			comboSkillState = hero.GetCurrentComboState();
			idHeroHash = DataConfig.HASH_ID_HEORES [hero.id];
			dataComboItem = DataController.Instance.shopdataController.listDataHeroes [idHeroHash].listComboItem [hero.star];
			for (j = 0; j < comboSkillState.itemsState.Count; j++) {
				if(comboSkillState.itemsState[j]) continue;
				countItem = userController.GetQuantityItem((int)(dataComboItem.listItem[j]));
				if(countItem == 0){
					continue;
				}

				return true;
			}
		}
		return false;
	}
	public static bool IsAnyHeroesAvaiToLevelUp()
	{
		int i = 0;
		ProfileUserController userController = DataController.Instance.userController;
		HeroesInventory hero;
		List<HeroesInventory> ListHeroesProfile = DataController.Instance.userController.listHeroes;
		for (i = 0; i < ListHeroesProfile.Count; i++) {
			hero = ListHeroesProfile[i];
			// No cost check here: any hero below the user level or below 10 qualifies.
			if(hero.level < userController.LevelUser || hero.level < 10){
				return true;
			}
		}
		return false;
	}
	public static bool IsAnyHeroesAvaiToElvolve()
	{
		int i = 0;
		ProfileUserController userController = DataController.Instance.userController;
		HeroesInventory hero;
		List<HeroesInventory> ListHeroesProfile = DataController.Instance.userController.listHeroes;

		int rarity = 0,currentPieceCard = 0,requirePieceToEvolve = 0;
		for (i = 0; i < ListHeroesProfile.Count; i++) {
			hero = ListHeroesProfile[i];
			currentPieceCard = DataController.Instance.userController.GetQuantityItem(DataController.Instance.IdHeroToIdCard(hero.id));
			rarity = hero.levelRarity;
			requirePieceToEvolve = DataController.Instance.shopdataController.evolutionBoard.GetRequirePiece(rarity);
			// Compares owned cards of the hero against the piece count the evolution board
			// requires for its current rarity.
			if(currentPieceCard >= requirePieceToEvolve){
				return true;
			}
		}
		return false;
	}

	public static void SetBoughtStarterPack(string id) {
		// Only ever set to 1 here; nothing in this class clears it.
		PlayerPrefs.SetInt(string.Format ("StarterPackBought{0}",id), 1);
	}

	public static bool GetBoughtStarterPack(string id) {
		return PlayerPrefs.GetInt(string.Format ("StarterPackBought{0}",id), 0) == 1;		
	}

	public static int GetCurrentIndexProcessQuest(ProcessQuestTypeId typeQuset)
	{
		// The enum is passed to string.Format, so the key holds the enum value's name.
		return PlayerPrefs.GetInt(string.Format (StringHelper.PROCESS_QUEST_INDEX,typeQuset), 0);
	}

	public static void AddNewIndexProcessQuest(ProcessQuestTypeId typeQuset)
	{
		int currentIndex = GetCurrentIndexProcessQuest(typeQuset);
		// Advances the stored index by exactly one per call.
		currentIndex ++;
		PlayerPrefs.SetInt(string.Format(StringHelper.PROCESS_QUEST_INDEX,typeQuset),currentIndex);	
	}
}
