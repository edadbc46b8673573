using System;
using UnityEngine;

/// <summary>
/// Saved settings that are not part of the profile proper: first run, the once-a-day reset and
/// the purchased-gem total.
/// </summary>
public static class PlayerPrefManager
{
    /// <summary>
    /// Date (DateTime.Today.ToBinary) of the last per-day reset; read by GameMannager.IsNewDayLogin.
    /// </summary>
    public const string KEY_DAY_CONFIG = "DayConfigNewDay";

    /// <summary>
    /// True until the tutorial battle has been finished (StringHelper.KEY_TUTORIAL_LEVEL0 = 1).
    /// </summary>
    public static bool IsFirstTimePlay()
    {
        return PlayerPrefs.GetInt(StringHelper.KEY_TUTORIAL_LEVEL0, 0) != 1;
    }

    /// <summary>
    /// Run by the lobby on every load. Records the first day of play once, and on the first load
    /// of each new day resets the daily data: the daily quests (received flags and counters), the
    /// day's coin and stamina exchange counts and the day's free gold-chest keys.
    /// </summary>
    public static void ResetDayConfig()
    {
        if (!PlayerPrefs.HasKey(StringHelper.KEY_FIRST_DAY_PLAY))
        {
            GameMannager.SaveFirstDayPlay();
        }

        if (!GameMannager.IsNewDayLogin(KEY_DAY_CONFIG)) return;

        GameMannager.ResetDayDailyQuest();
        ProfileUserController userController = DataController.Instance.userController;
        userController.SetQuantityItem((int)BaseDataUserID.ID_USER_DATA_COIN_EXCHANGE_TIME, 0);
        userController.SetQuantityItem((int)BaseDataUserID.ID_USER_DATA_STAMINA_EXCHANGE_TIME, 0);
        userController.SetQuantityItem((int)BaseDataUserID.ID_USER_DATA_FREE_NORMAL_CHEST_COUNTER, 0);

        PlayerPrefs.SetString(KEY_DAY_CONFIG, DateTime.Today.ToBinary().ToString());
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Adds to a profile count. For the purchased-gem total (ID_USER_DATA_PURCHASE_GEM) the VIP
    /// level then rises while the total reaches the next VIP threshold (shop
    /// listDataExchange[2].exchangeBoard[vip + 1], the value the VIP bar divides by).
    /// </summary>
    public static void AddQuantity(int id, int amount)
    {
        ProfileUserController userController = DataController.Instance.userController;
        userController.AddQuantityItem(id, amount);
        if (id != (int)BaseDataUserID.ID_USER_DATA_PURCHASE_GEM) return;

        ShopDataController shopData = DataController.Instance.shopdataController;
        if (shopData.listDataExchange == null || shopData.listDataExchange.Count <= 2) return;
        int[] board = shopData.listDataExchange[2].exchangeBoard;
        int total = userController.GetQuantityItem(id);
        int vip = userController.GetQuantityItem((int)BaseDataUserID.ID_USER_DATA_VIP_LEVEL);
        int newVip = vip;
        // The bar reads board[vip + 1], so the top VIP level stops one short of the table's end.
        while (newVip + 2 < board.Length && total >= board[newVip + 1])
        {
            newVip++;
        }
        if (newVip != vip)
        {
            userController.SetQuantityItem((int)BaseDataUserID.ID_USER_DATA_VIP_LEVEL, newVip);
        }
    }
}
