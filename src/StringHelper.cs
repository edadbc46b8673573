/*
 * Holds shared text: key templates, animation and animation-event names, tag names, sound names
 * and Chinese player-facing templates filled with string.Format. Many members are public static
 * fields that any caller can reassign at run time; the others are const. A template with
 * placeholders up to {n} needs at least n+1 arguments or string.Format throws FormatException, so
 * statusHero needs fourteen. The only method, keyLevelId, builds a key from a level id and a
 * difficulty. All static initializers run once when the class is first touched, and a repeated key
 * in the dictionary initializer would throw there and leave the class unusable.
 */
using System.Collections.Generic;
public static class StringHelper
{
		//Key save
		public static string NAME_SCENE_LOADING = "98 LoadingScene";
		/// <summary>
		/// Shows two values as a fraction, so string.Format(PERCENT_STRING, 3, 10) gives 3/10.
		/// </summary>
		public static string PERCENT_STRING = "{0}/{1}";
		/// <summary>
		/// {0} is placed after the level word, so 7 gives 等级 7.
		/// </summary>
		public static string LEVEL_SHOW_STRING = "等级 {0}";
		public static string VERSION_CHECK = "CheckingVersion";
		/// <summary>
		/// Each argument gets its own key: passing 5 yields CheckIfPlayerReceived5.
		/// </summary>
		public static string IS_PLAYER_RECEIVED_LEVEL_UP = "CheckIfPlayerReceived{0}";
		/// <summary>
		/// Needs two arguments: {0} goes inside the cyan span before the gem word and {1} inside
		/// the yellow span.
		/// </summary>
		public static string EXCHANGE_STRING = "你想去使用 <color=cyan>{0} 宝石</color> 来购买 <color=yellow>{1} </color>";
		/// <summary>
		/// The name goes on the first line and the chance on the second; the percent sign is part
		/// of the text, so {1} takes a bare number such as 15, giving + 15%.
		/// </summary>
		public static string SKILL_NAME = "{0}\n概率 + {1}%";
		/// <summary>
		/// Uses TextMesh Pro style rich-text tags: {0} is the level, shown out of a fixed 50 at 70%
		/// size, and {1} is the price, followed by the inline sprite named 金币 from the sprite asset
		/// of the text.
		/// </summary>
		public static string LEVEL_AND_PRICE = "<size=70%>等级 {0}/50</size>\n<pos=10%>{1}<sprite=\"金币\" index=0>";
		//Rated
        public const string IS_RATED_FIVE_STAR = "IsRatedFiveStar";
        public const string NUMBER_RATED = "RateAmount";
		//Quest
		public static string PROCESS_QUEST_INDEX = "ProcessQuestStringIndex{0}";
		/// <summary>
		/// A fixed key with no placeholder, unlike the quest template just above.
		/// </summary>
		public static string TODAY_INDEX_CARD_VIDEO_REWARD =  "TodayIndexCardVideoReward";
        public const string LAST_LEVEL_LOSE = "LastLevelLose";

        //Animation Name
        public static string ANI_IDLE = "idle";
		/// <summary>
		/// Each value has to equal the animation name exactly, case included, wherever it is
		/// matched.
		/// </summary>
		public static string ANI_MOVE = "move";
		public static string ANI_RUN = "run";
		public static string ANI_ATTACK = "attack";
		public static string ANI_READY = "ready";
		public static string ANI_DIE = "die";
		public static string ANI_SKILL = "skill";
		public static string ANI_WIN = "win";
		
		//Animation Event Name
		public static string EVENT_START_ATTACK = "attack";
		/// <summary>
		/// The start-attack event holds attack, the same value as ANI_ATTACK, so the string alone
		/// cannot tell an animation name from this event.
		/// </summary>
		public static string EVENT_END_ATTACK = "endAttack";
		public static string EVENT_DOUBLE_DAME = "attack_double_damage";
		/// <summary>
		/// The number in each field name runs one ahead of its value: ATTACK2 holds repeat1,
		/// ATTACK3 holds repeat2 and ATTACK4 holds repeat3.
		/// </summary>
		public static string EVENT_REPEAT_ATTACK2 = "repeat1";
		public static string EVENT_REPEAT_ATTACK3 = "repeat2";
		public static string EVENT_REPEAT_ATTACK4 = "repeat3";
		public static string EVENT_FINISH_ATTACK3 = "finish_attack";
		public static string EVENT_START_JUMP = "start_jump";
		public static string EVENT_END_JUMP = "end_jump";
		
		//Tag
		public static string TAG_TOWER = "Tower";
		/// <summary>
		/// Tag values must be spelled exactly like the tags defined in the project, Flatform
		/// included.
		/// </summary>
		public static string TAG_CHARACTER = "Character";
		public static string TAG_WEAPON = "Weapon";
		public static string TAG_FLATFORM = "Flatform";

        //Special Offer
        public const string SPECIAL_OFFER_INDEX = "SpecialOfferIndex";
        /// <summary>
        /// {0} selects the pack, so 1 gives SpecialOfferStatusPack1.
        /// </summary>
        public const string SPECIAL_OFFER_STATUS_PACK = "SpecialOfferStatusPack{0}";
        public const string SPECIAL_SHOW_TODAY = "SpecialShowToday";

		/// <summary>
		/// Exactly three ids; indexes 0 to 2 are valid and any other throws
		/// IndexOutOfRangeException, and the array elements can be replaced by any caller.
		/// </summary>
		public static string[] listIdSpecialOffer = new string[3] {"specialoffer.one", "specialoffer.two", "specialoffer.three"};

        /// <summary>
        /// Const, so the value is fixed at compile time, unlike the static templates around it.
        /// </summary>
        public const string SPECIAL_OFFER_COUNTER_TIME = "SpecialOfferCounterTime";

		//Status information
		public static string statusHero = "<color=yellow>基础</color>\n等级 : {0}\n法力 : {1}\n生命值 : {2}\n移速 : {3}\n\n"+
		"\n描述 : {4}\n" +
		"\n<color=yellow> 攻击 : 技能 1</color>"+
		"\n伤害 : {5}\n"+
		"类型 : {6}\n"+
		"范围 : {7}\n"+
		"\n<color=yellow> 攻击 : 技能 2</color>\n"+
		"伤害 : {8}\n"+
		"类型 : {9}\n"+
		"范围 : {10}\n"+
		"\n<color=yellow> 攻击 : 技能 特别</color>\n"+
		"伤害 : {11}\n"+
		"类型 : {12}\n"+
		"范围 : {13}";
		
		/// <summary>
		/// Five rows, each an icon-and-label line followed by a value line, in two columns placed
		/// at 15% and 70% of the width; {0} to {9} fill them left then right, row by row, so ten
		/// arguments are required. The sprite numbers index the sprite asset the text uses, and the
		/// colour tags are hex RGBA values.
		/// </summary>
		public static string newStatusHero = "<pos=5%><sprite=7><pos=15%><#C36D31FF><size=80%>   </size></color><pos=60%><sprite=4><pos=70%><#C36D31FF><size=80%> </size></color>\n" + 
		"<pos=15%><#F6CF83FF>{0}</color><pos=70%><#F6CF83FF>{1}</color>\n" +
		
		"\n<pos=5%><sprite=8><pos=15%><#C36D31FF><size=80%> </size></color><pos=60%><sprite=1><pos=70%><#C36D31FF><size=80%>   </size></color>\n" + 
		"<pos=15%><#F6CF83FF>{2}</color><pos=70%><#F6CF83FF>{3}</color>\n" +
		
		"\n<pos=5%><sprite=2><pos=15%><#C36D31FF><size=80%>  </size></color><pos=60%><sprite=1><pos=70%><#C36D31FF><size=80%>   </size></color>\n" + 
		"<pos=15%><#F6CF83FF>{4}</color><pos=70%><#F6CF83FF>{5}</color>\n" +
		
		"\n<pos=5%><sprite=6><pos=15%><#C36D31FF><size=80%>   </size></color><pos=60%><sprite=3><pos=70%><#C36D31FF><size=80%>   </size></color>\n" +
		"<pos=15%><#F6CF83FF>{6}</color><pos=70%><#F6CF83FF>{7}</color>\n" + 
		
		"\n<pos=5%><sprite=5><pos=15%><#C36D31FF><size=80%> </size></color><pos=60%><sprite=0><pos=70%><#C36D31FF><size=80%>   </size></color>\n" +
		"<pos=15%><#F6CF83FF>{8}</color><pos=70%><#F6CF83FF>{9}</color>";

	    //for key getLevel
	    private const string keyGetLevel = "{0}{1}";
	    /// <summary>
	    /// Joins the id and the enum with no separator; a named value prints as its member name, so
	    /// id 12 gives 12 followed by that name, while a value outside the enum prints as digits
	    /// that run straight into the id, so id 1 with value 12 and id 11 with value 2 both give
	    /// 112.
	    /// </summary>
	    public static string keyLevelId(int id, LevelDifficult diff)
	    {
	        return string.Format(keyGetLevel,id,diff);
	    }

        //Sound Infor
        public static string LEVEL_UP_SOUND = "LevelUp";
		public static string SOUND_BUTTON = "Button";
		/// <summary>
		/// {0} picks a numbered clip name, so 2 gives Star2.
		/// </summary>
		public static string SOUND_STAR_PING = "Star{0}";
		public static string SOUND_SCROLL_SNAP = "ScrollSnap";

		public static string BG_BUILD_UP = "BuildUp";
		/// <summary>
		/// Background and result sound names, with no placeholders.
		/// </summary>
		public static string IN_GAME_SOUND = "InGame";
		public static string WIN = "Win";
		public static string LOSE = "Lose";
		public static string RAID = "Raid";
		public static string WIN_BOARD = "WinBoard";
		
		/// <summary>
		/// Hero sound values follow the pattern Hero_Appear, Hero_AtkN and Hero_Die, but field and
		/// value do not always agree, so read the value: an S3 field may hold Atk3 or Special, an
		/// S2 field Atk2 or Atk3, and not every hero has an S2.
		/// </summary>
		public static string ARCANEMAGE_APPEAR_SOUND = "ArcaneMage_Appear";
		public static string ARCANEMAGE_S1_SOUND = "ArcaneMage_Atk1";
		public static string ARCANEMAGE_S3_SOUND = "ArcaneMage_Atk3";
		public static string ARCANEMAGE_DIE_SOUND = "ArcaneMage_Die";
		public static string ARCHER_APPEAR_SOUND = "Archer_Appear";
		public static string ARCHER_S1_SOUND = "Archer_Atk1";
		public static string ARCHER_S2_SOUND = "Archer_Atk2";
		public static string ARCHER_S3_SOUND = "Archer_Atk3";
		public static string ARCHER_DIE_SOUND = "Archer_Die";
		public static string AXE_APPEAR_SOUND = "Axe_Appear";
		public static string AXE_S1_SOUND = "Axe_Atk1";
		public static string AXE_S3_SOUND = "Axe_Atk3";
		public static string AXE_DIE_SOUND = "Axe_Die";
		public static string BABY_DRAGON_APPEAR_SOUND = "BabyDragon_Appear";
		public static string BABY_DRAGON_S1_SOUND = "BabyDragon_Atk1";
		public static string BABY_DRAGON_S3_SOUND = "BabyDragon_Atk3";
		public static string BABY_DRAGON_DIE_SOUND = "BabyDragon_Die";
		public static string BAT_APPEAR_SOUND = "Bat_Appear";
		public static string BAT_S1_SOUND = "Bat_Atk1";
		public static string BAT_S2_SOUND = "Bat_Atk2";
		public static string BAT_S3_SOUND = "Bat_Atk3";
		public static string BAT_DIE_SOUND = "Bat_Die";
		public static string HUNTER_APPEAR_SOUND = "Hunter_Appear";
		public static string HUNTER_S1_SOUND = "Hunter_Atk1";
		public static string HUNTER_S3_SOUND = "Hunter_Atk3";
		public static string HUNTER_DIE_SOUND = "Hunter_Die";
		public static string Knight_APPEAR_SOUND = "Knight_Appear";
		public static string Knight_S1_SOUND = "Knight_Atk1";
		public static string Knight_S2_SOUND = "Knight_Atk2";
		public static string Knight_S3_SOUND = "Knight_Atk3";
		public static string Knight_DIE_SOUND = "Knight_Die";
		public static string ROGUE_APPEAR_SOUND = "Rogue_Appear";
		public static string ROGUE_S1_SOUND = "Rogue_Atk1";
		public static string ROGUE_S3_SOUND = "Rogue_Atk3";
		public static string ROGUE_DIE_SOUND = "Rogue_Die";
		public static string SKELETON_APPEAR_SOUND = "Skeleton_Appear";
		public static string SKELETON_S1_SOUND = "Skeleton_Atk1";
		public static string SKELETON_S2_SOUND = "Skeleton_Atk2";
		public static string SKELETON_S3_SOUND = "Skeleton_Special";
		public static string SKELETON_DIE_SOUND = "Skeleton_Die";
		/// <summary>
		/// The prefix differs in case: SpearGirl for the appear sound and Speargirl for the rest,
		/// so an exact-case lookup sees two different prefixes.
		/// </summary>
		public static string SPEAR_APPEAR_SOUND = "SpearGirl_Appear";
		public static string SPEAR_S3_SOUND = "Speargirl_Atk3";
		public static string SPEAR_S2_SOUND = "Speargirl_Atk2";
		public static string SPEAR_S1_SOUND = "Speargirl_Atk1";
		public static string SPEAR_DIE_SOUND = "Speargirl_Die";
		public static string WARRIOR_APPEAR_SOUND = "Warrior_Appear";
		public static string WARRIOR_S1_SOUND = "Warrior_Atk1";
		/// <summary>
		/// Holds Atk3 under an S2 name; the two heroes that follow do the same.
		/// </summary>
		public static string WARRIOR_S2_SOUND = "Warrior_Atk3";
		public static string WARRIOR_DIE_SOUND = "Warrior_Die";
		
		public static string WOFT_KNIGHT_APPEAR_SOUND = "WoftKnight_Appear";
		public static string WOFT_KNIGHT_S1_SOUND = "WoftKnight_Atk1";
		public static string WOFT_KNIGHT_S2_SOUND = "WoftKnight_Atk3";
		public static string WOFT_KNIGHT_DIE_SOUND = "WoftKnight_Die";
		public static string SKY_MAGE_APPEAR_SOUND = "SkyMage_Appear";
		public static string SKY_MAGE_S1_SOUND = "SkyMage_Atk1";
		public static string SKY_MAGE_S2_SOUND = "SkyMage_Atk3";
		public static string SKY_MAGE_DIE_SOUND = "SkyMage_Die";
		public static string CHAMPION_APPEAR_SOUND = "Champion_Appear";
		public static string CHAMPION_S1_SOUND = "Champion_Atk1";
		public static string CHAMPION_S2_SOUND = "Champion_Atk2";
		public static string CHAMPION_S3_SOUND = "Champion_Atk3";
		public static string CHAMPION_DIE_SOUND = "Champion_Die";
		public static string FIRE_MAGE_APPEAR_SOUND = "FireMage_Appear";
		public static string FIRE_MAGE_S1_SOUND = "FireMage_Atk1";
		public static string FIRE_MAGE_S3_SOUND = "FireMage_Atk3";
		public static string FIRE_MAGE_DIE_SOUND = "FireMage_Die";
		public static string SPIDER_APPEAR_SOUND = "Spider_Appear";
		public static string SPIDER_S1_SOUND = "Spider_Atk1";
		public static string SPIDER_S3_SOUND = "Spider_Atk3";
		public static string SPIDER_DIE_SOUND = "Spider_Die";
		public static string TAUREN_APPEAR_SOUND = "Tauren_Appear";
		public static string TAUREN_S1_SOUND = "Tauren_Atk1";
		public static string TAUREN_S3_SOUND = "Tauren_Atk3";
		public static string TAUREN_DIE_SOUND = "Tauren_Die";
		public static string ORGE_APPEAR_SOUND = "Orge_Appear";
		public static string ORGE_S1_SOUND = "Orge_Atk1";
		public static string ORGE_S3_SOUND = "Orge_Atk3";
		public static string ORGE_DIE_SOUND = "Orge_Die";
		public static string GOLEM_APPEAR_SOUND = "Golem_Appear";
		public static string GOLEM_S1_SOUND = "Golem_Atk1";
		public static string GOLEM_S3_SOUND = "Golem_Atk3";
		public static string GOLEM_DIE_SOUND = "Golem_Die";
		public static string MINITHOR_APPEAR_SOUND = "MiniThor_Appear";
		public static string MINITHOR_S1_SOUND = "MiniThor_Atk1";
		public static string MINITHOR_S3_SOUND = "MiniThor_Atk3";
		public static string MINITHOR_DIE_SOUND = "MiniThor_Die";
		public static string KING_FROZEN_APPEAR_SOUND = "KingFrozen_Appear";
		public static string KING_FROZEN_S1_SOUND = "KingFrozen_Atk1";
		public static string KING_FROZEN_S3_SOUND = "KingFrozen_Atk3";
		public static string KING_FROZEN_DIE_SOUND = "KingFrozen_Die";
		public static string IRON_MAN_APPEAR_SOUND = "IronMan_Appear";
		public static string IRON_MAN_S1_SOUND = "IronMan_Atk1";
		public static string IRON_MAN_S2_SOUND = "IronMan_Atk2";
		public static string IRON_MAN_S3_SOUND = "IronMan_Atk3";
		public static string IRON_MAN_DIE_SOUND = "IronMan_Die";
		public static string BEATEN_METAL = "BeatenMetal";
		public static string BEATEN_NON_METAL = "BeatenNonMetal";
		public static string BEATEN_SKELETON = "BeatenSkeleton";
		public static string BEATEN_ROCK = "BeatenRock";
		
		/// <summary>
		/// Impact sounds, one for normal and one for magic weapons.
		/// </summary>
		public static string WEAPON_NORMAL_ON_TARGET = "WeaponNormalOnTarget";
		public static string WEAPON_MAGIC_ON_TARGET = "WeaponMagicOnTarget";
		
		/// <summary>
		/// Every tower-magic value starts with TowerMagic, and none takes an argument.
		/// </summary>
		public static string MAGIC_ATTACK_ACTIVE = "TowerMagicAttack";
		public static string MAGIC_ATTACK_DIE = "TowerMagicAttackDie";
		public static string MAGIC_CHARGE_ACTIVE = "TowerMagicCharge";
		public static string MAGIC_RECOVERTY_ACTIVE = "TowerMagicRecovery";
		public static string MAGIC_READY = "TowerMagicReadt";

		public static string SOUND_START_WAVE = "StarWave";
		/// <summary>
		/// Two fixed ids; only indexes 0 and 1 exist.
		/// </summary>
		public static string[] listNewHeroPack = new string[]{"NewHeroPack1","NewHeroPack2"};
		
		/// <summary>
		/// Each field is zero-padded to two digits, so 1, 5 and 9 give 01:05:09 before the trailing
		/// text; a value of 100 or more prints in full and is not cut.
		/// </summary>
		public const string COUNTDOWN_STRING = "{0:00}:{1:00}:{2:00} 后免费";
		/// <summary>
		/// {0} gives one counter per chest, so 0 yields OpenChestCounterSave0.
		/// </summary>
		public const string STRING_OPEN_CHEST_KEY = "OpenChestCounterSave{0}";

		//Key
		public const string marketItemIdKey = "idItemSave{0}";
		public const string marketNextTimeRefesh = "MarketNextTimeSave";
		/// <summary>
		/// Shares its index placeholder with the id template above, so index 4 gives idItemSave4
		/// and itemTypeSave4 as a matching pair.
		/// </summary>
		public const string marketKeyItemType = "itemTypeSave{0}";

        //Daily login
        public const string KEY_NEW_DAY = "DailyLoginNewDay";
        public const string DAY_LOG = "DailyLoginDayLog";

        public const string BEGGIN_DAILY_DAY_LOG = "BeginDailyLoginDayLog";
        public const string KEY_BEGIN_LOGIN_NEW_DAY = "BeginDailyLoginNewDay";
        /// <summary>
        /// Day label: 3 gives 第3天.
        /// </summary>
        public const string DAY_STRING = "第{0}天";

		public const string KEY_ACTIVE_DAILY_PACK = "ActiveDailyPack{0}";
        /// <summary>
        /// Two arguments joined with no separator, so (1, 12) and (11, 2) both give
        /// StartDailyDay112; callers need pairs whose joined text stays unique.
        /// </summary>
        public const string KEY_SAVE_DAY_START_DAILY = "StartDailyDay{0}{1}";
        public const string KEY_REWARDED_DAY = "DayDailyRewarded{0}";

        //Open popup InApps
        public const string PACKAGE_NAME = "com.rocket.battle.royal.{0}";
        //Ki nhan goi thanh cong
		public const string KEY_BOUGHT_FIRST_PACK = "GetBought{0}";
		/// <summary>
		/// {0} appears in cyan and {1} in yellow; both are plain substitutions, so callers format
		/// the numbers themselves.
		/// </summary>
		public const string IN_APP_CONTENT_PURCHASE = "多谢惠顾! 你将获得 : <color=cyan>{0}</color> 宝石和 <color=yellow>{1}</color> 体力";

        public const string KEY_FIRST_DAY_PLAY = "KeyFirstDayPlayGame";

		/// <summary>
		/// Takes the same two amounts as the purchase text, but without colour tags.
		/// </summary>
		public const string DAILY_REWARD_STRING = "你获得了 {0} 宝石和 {1} 体力";
		
		public const string STRING_LEVEL_NAME = "等级 : {0} - {1} {2}"; //Lvl : 对象 - Chế độ
		
		/// <summary>
		/// Has no placeholders and no braces, so it can be shown directly or passed through
		/// string.Format unchanged.
		/// </summary>
		public const string findText = "<color=yellow>我能再哪里发现卡片 ???</color>\n<i> - 通过商店\n - 通过召唤并且打开箱子\n - 通过战役</i>";

		/// <summary>
		/// {0} is the name and {1} the owned amount, both shown in yellow.
		/// </summary>
		public const string NAME_AND_STRING_INFOR = "<color=yellow>{0}</color> \n拥有 :  <color=yellow>{1}</color>";
		public const string REQUIRE_UNIT_LEVEL = "需求等级 : {0}";
		
		/// <summary>
		/// Shows a base value plus a bonus: 120 and 15 give 120 + 15.
		/// </summary>
		public const string HEROES_UPGRADE_DEMO_BONUS_STRING = "{0} + {1}";
		/// <summary>
		/// Twenty-four one-argument templates in the same order as the dictionary keys below, so
		/// entry i pairs with the i-th key; each adds its own % sign except entry 21, which shows
		/// the number bare.
		/// </summary>
		public static string[] listInforHeroesSkill = new string[]{"血量增加 {0} %","所以伤害增加 {0} %","移动速度增加 {0} %","攻击范围增加 {0} %","暴击概率 {0} %",
		"技能1伤害提高 {0} %","技能1命中时 {0} % 击退敌人","技能1命中是 {0} % 击晕敌人",
		"技能2伤害增加 {0} %","技能2命中时 {0} % 击退敌人.","技能2命中是 {0} % 击晕敌人",
		"特殊技能伤害增加{0} %","特殊技能暴击率变为 {0} %","特殊技能命中时 {0} % 冰冻敌人.","特殊技能命中时 {0} % 击退敌人.","特殊技能命中时 {0} % 击晕敌人."
		,"特殊技能命中时降低 {0} % 敌人攻击力. ","特殊技能攻击伤害提高 {0} %",
		"{0} % 闪避攻击.","如果死亡,复活的时候拥有 {0} % HP.","全体伤害增加 {0} %.","如果呗摧毁,已经召唤的红蜘蛛移速将增加 {0}","召唤出来的龙的攻击力增加 {0}%","技能冷却时间减少 {0}%"};

		public const string PLUS_STRING = "+ {0}";
		/// <summary>
		/// Multiplier label: 3 gives x3.
		/// </summary>
		public const string Multiple_STRING = "x{0}";
		public const string STARTER_PACK_BOUGHT = "StarterPackBought{0}";
        public const string DAILY_QUEST = "DailyQuest{0}";
        /// <summary>
        /// Progress as done over required, so 2 and 5 give 需求 : 2/5.
        /// </summary>
        public const string DAILY_QUEST_PROCESS = "需求 : {0}/{1}";
        public const string DAILY_QUEST_RECEIVED = "DailyQuestReceived{0}";

        public const string KEY_TUTORIAL_LEVEL0 = "tutorialLevel0";

        //Player index
        /// <summary>
        /// idPlayer of the player's side and of the enemy side, also their index in
        /// SceneGameController.listPlayerController.
        /// </summary>
        public const int ID_PLAYER = 0;
        public const int ID_ENEMY = 1;

        /// <summary>
        /// Short name of each passive skill for the skill lines of the hero screen; every passive
        /// 0 to 23 has an entry.
        /// </summary>
        public static Dictionary<IndexParameterComboItem, string> IdItemComboName = new Dictionary<IndexParameterComboItem, string>()
        {
            {IndexParameterComboItem.HP, "血量"},
            {IndexParameterComboItem.STRENG, "力量"},
            {IndexParameterComboItem.SPEED_MOVE, "移速"},
            {IndexParameterComboItem.RANGER, "范围"},
            {IndexParameterComboItem.CRITICAL_HIT, "暴击"},
            {IndexParameterComboItem.S1_DAMAGE, "技能1伤害"},
            {IndexParameterComboItem.S1_KNOCK_BACK, "技能1击退"},
            {IndexParameterComboItem.S1_STUNN, "技能1击晕"},
            {IndexParameterComboItem.S2_DAMAGE, "技能2伤害"},
            {IndexParameterComboItem.S2_KNOCK_BACK, "技能2击退"},
            {IndexParameterComboItem.S2_STUN, "技能2击晕"},
            {IndexParameterComboItem.SS_DAMAGE, "特殊技能伤害"},
            {IndexParameterComboItem.SS_CRITICAL, "特殊技能暴击"},
            {IndexParameterComboItem.SS_FROZEN, "特殊技能冰冻"},
            {IndexParameterComboItem.SS_KNOCK_BACK, "特殊技能击退"},
            {IndexParameterComboItem.SS_STUN, "特殊技能击晕"},
            {IndexParameterComboItem.SS_DEBUFF, "特殊技能减攻"},
            {IndexParameterComboItem.SS_UTIMATE, "特殊技能强化"},
            {IndexParameterComboItem.DODGE, "闪避"},
            {IndexParameterComboItem.REBORN, "复活"},
            {IndexParameterComboItem.STRENG_AURA, "力量光环"},
            {IndexParameterComboItem.SWARMS_ATTACK, "蛛群"},
            {IndexParameterComboItem.DRAGONKINN, "龙族"},
            {IndexParameterComboItem.RAPID_FIRE, "急速"},
        };
}
