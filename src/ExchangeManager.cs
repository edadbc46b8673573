using UnityEngine;

/// <summary>
/// Trades gems for coins or stamina through the shared question popup. The prices come from the
/// shop's exchange tables: listDataExchange[0] for coins, [1] for stamina, each exchangeBoard a
/// list of pairs {gem cost, amount received} for the 1st, 2nd, ... exchange of the day (the last
/// pair repeats). The day's counts are ID_USER_DATA_COIN_EXCHANGE_TIME and
/// ID_USER_DATA_STAMINA_EXCHANGE_TIME, reset each day by PlayerPrefManager.ResetDayConfig.
/// </summary>
public class ExchangeManager : MonoBehaviour
{
    public static ExchangeManager instance;

    const int INDEX_TABLE_COIN = 0;
    const int INDEX_TABLE_STAMINA = 1;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(this);
        }
    }

    /// <summary>
    /// Asks whether to pay the gems for the next exchange of that unit; Yes pays and gives.
    /// </summary>
    public void ShowExchange(UnitExchange unit)
    {
        int cost;
        int amount;
        if (!GetPrice(unit, out cost, out amount))
        {
            PopUpManager.instance.ShowComfirm("兑换", "暂时无法兑换");
            return;
        }
        string unitName = unit == UnitExchange.Coin ? amount + " 金币" : amount + " 体力";
        string content = string.Format(StringHelper.EXCHANGE_STRING, cost, unitName);
        PopUpManager.instance.ShowAskQuestion("兑换", content, () => { DoExchange(unit); });
    }

    /// <summary>
    /// The gem cost and the amount of the next exchange today.
    /// </summary>
    public bool GetPrice(UnitExchange unit, out int cost, out int amount)
    {
        cost = 0;
        amount = 0;
        ShopDataController shopData = DataController.Instance.shopdataController;
        int indexTable = unit == UnitExchange.Coin ? INDEX_TABLE_COIN : INDEX_TABLE_STAMINA;
        if (shopData.listDataExchange == null || shopData.listDataExchange.Count <= indexTable) return false;
        int[] board = shopData.listDataExchange[indexTable].exchangeBoard;
        if (board == null || board.Length < 2) return false;
        int pairs = board.Length / 2;
        int times = DataController.Instance.userController.GetQuantityItem(GetIdTimes(unit));
        int index = Mathf.Min(times, pairs - 1);
        cost = board[index * 2];
        amount = board[index * 2 + 1];
        return true;
    }

    void DoExchange(UnitExchange unit)
    {
        int cost;
        int amount;
        if (!GetPrice(unit, out cost, out amount)) return;
        ProfileUserController userController = DataController.Instance.userController;
        if (userController.gem < cost)
        {
            PopUpManager.instance.AskForBuyGem();
            return;
        }
        userController.AddGem(-cost);
        userController.AddQuantityItem(GetIdTimes(unit), 1);
        if (unit == UnitExchange.Coin)
        {
            userController.AddCoin(amount);
            PopUpManager.instance.ShowComfirm("兑换成功", string.Format("获得 <color=yellow>{0} 金币</color>", amount));
        }
        else
        {
            userController.AddStamina(amount);
            userController.AddQuantityItem((int)DailyQuestTypeId.EXCHANGE_STAMINA, 1);
            PopUpManager.instance.ShowComfirm("兑换成功", string.Format("获得 <color=yellow>{0} 体力</color>", amount));
        }
        AudioAssistant.Shot(StringHelper.SOUND_BUTTON);
    }

    static int GetIdTimes(UnitExchange unit)
    {
        if (unit == UnitExchange.Coin) return (int)BaseDataUserID.ID_USER_DATA_COIN_EXCHANGE_TIME;
        return (int)BaseDataUserID.ID_USER_DATA_STAMINA_EXCHANGE_TIME;
    }
}
