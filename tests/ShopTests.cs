/*
 * Drives the whole game through TestGame and EngineHost to check the shop features: daily and
 * beginner logins, daily and process quests, the market, chests, the gem shop, the special offer
 * and the rate popup. Each test starts on a fresh settings file, taps UI objects by name and steps
 * frames so popups and scene loads finish. It then reads coins, gems, item counts and PlayerPrefs
 * keys through the profile. Day changes are made by writing a past date into a stored key and
 * calling Restart, which boots again on the same settings file so saved state carries over.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
    /// <summary>
    /// Read on every use, because each Start or Restart builds a new DataController and with it a
    /// new profile object.
    /// </summary>
    static ProfileUserController P { get { return TestGame.Profile; } }

    /// <summary>
    /// Reads a label that sits beside a button under the same parent, such as the cost of a market
    /// cell. There is no null check, so a missing button or label throws.
    /// </summary>
    static string CellText(string button, string field)
    {
        return EngineHost.FindAny(button).transform.parent.Find(field).GetComponent<Text>().text;
    }

    /// <summary>The lobby with the start-of-day popups closed.</summary>
    static void Lobby()
    {
        TestGame.Start();
        // Each close button is tapped only when shown, because TestGame.Tap throws when nothing by
        // that name can be tapped.
        foreach (string close in new[] { "DailyLoginClose", "BeginDailyClose", "SpecialOfferClose" })
            if (TestGame.Shown(close)) TestGame.Tap(close);
    }

    static void Yesterday(string key)
    {
        // Stores yesterday's midnight as DateTime.ToBinary text, so the next Restart sees the
        // saved day as past.
        PlayerPrefs.SetString(key, DateTime.Today.AddDays(-1).ToBinary().ToString());
    }

    [Fact]
    public void DailyLoginCollectsTheDayAndStoresTheNextDay()
    {
        // Start rather than Lobby, so the daily login popup is still open to read its title and
        // collect.
        TestGame.Start();
        int coin = P.coin;
        Assert.Equal("第1天", TestGame.TextOf("tittle"));
        TestGame.Tap("DailyCollect");
        // Collecting the first day pays 1000 coins and moves the day log from 0 to 1.
        Assert.Equal(coin + 1000, P.coin);
        Assert.Equal(1, PlayerPrefs.GetInt("DailyLoginDayLog"));
        Assert.False(TestGame.Shown("DailyCollect"));
        TestGame.Restart();
        // A same-day Restart on the same settings no longer creates the login popup.
        Assert.Null(EngineHost.FindAny("DailyLogin(Clone)"));
    }

    [Fact]
    public void BeginnerLoginPaysOncePerDay()
    {
        TestGame.Start();
        Assert.True(TestGame.Shown("BeginDaily(Clone)"));
        // The beginner reward is paid on boot with no tap, so the day log already reads 1.
        Assert.Equal(1, PlayerPrefs.GetInt("BeginDailyLoginDayLog"));
        TestGame.Restart();
        Assert.Null(EngineHost.FindAny("BeginDaily(Clone)"));
        // The count is taken before the day is moved back, so the +20 below is only the second
        // day's payment of item 113.
        int cards = P.GetQuantityItem(113);
        Yesterday("BeginDailyLoginNewDay");
        TestGame.Restart();
        Assert.Equal(2, PlayerPrefs.GetInt("BeginDailyLoginDayLog"));
        Assert.Equal(cards + 20, P.GetQuantityItem(113));
    }

    [Fact]
    public void DailyQuestClaimGrantsRewardsAndMarksReceived()
    {
        Lobby();
        // One gold chest open is counted before Restart, and the badge is shown after the new
        // boot.
        P.AddQuantityItem((int)DailyQuestTypeId.OPEN_GOLD_CHEST, 1);
        TestGame.Restart();
        // Gives the third quest's data an extra reward of 5 of item 101, so the claim is seen
        // granting list items as well as coins.
        DataController.Instance.shopdataController.listDailyQuestDatas[2].listItemReward.Add(new ItemReward { id = 101, quantity = 5 });
        Assert.True(TestGame.Shown("DailyQuestBadge"));
        TestGame.Tap("DailyQuestButton");
        EngineHost.Step();
        // The first popup is destroyed and a second one opened, so the claim runs on a popup built
        // after an earlier one was gone.
        UnityEngine.Object.Destroy(EngineHost.FindAny("DailyQuest(Clone)"));
        EngineHost.Step();
        TestGame.Tap("DailyQuestButton");
        EngineHost.Step();
        int coin = P.coin, cards = P.GetQuantityItem(101);
        TestGame.Tap("QuestClaim");
        Assert.Equal(coin + 500, P.coin);
        Assert.Equal(cards + 5, P.GetQuantityItem(101));
        Assert.True(GameMannager.IsGiftReceived(3));
        // Claiming also counts one COMPLETE_DAILY_QUEST, from 0 to 1.
        Assert.Equal(1, P.GetQuantityItem((int)DailyQuestTypeId.COMPLETE_DAILY_QUEST));
    }

    [Fact]
    public void ProcessQuestClaimGrantsTheStepAndAdvances()
    {
        Lobby();
        // Five three-star normal levels meet the first step: the button reads Claim.
        P.AddQuantityItem((int)ProcessQuestTypeId.THREE_STAR_NORMAL_LEVEL, 5);
        TestGame.Tap("ProcessQuestButton");
        EngineHost.Step(2);
        UnityEngine.Object.Destroy(EngineHost.FindAny("ProcessQuest(Clone)"));
        EngineHost.Step();
        TestGame.Tap("ProcessQuestButton");
        EngineHost.Step(2);
        Assert.Equal("Claim", EngineHost.FindAny("ProcessClaim1").GetComponentInChildren<Text>().text);
        int gem = P.gem, coin = P.coin;
        TestGame.Tap("ProcessClaim1");
        Assert.Equal(gem + 10, P.gem);
        Assert.Equal(coin + 1000, P.coin);
        Assert.Equal(1, GameMannager.GetCurrentIndexProcessQuest(ProcessQuestTypeId.THREE_STAR_NORMAL_LEVEL));
        // After the claim the step index is 1 and the button shows progress 5 of the next goal,
        // 10.
        Assert.Equal("5/10", EngineHost.FindAny("ProcessClaim1").GetComponentInChildren<Text>().text);
        // Steps 1 to 3 show three, two and three rewards: the slot hidden at step 2 shows again.
        P.AddQuantityItem((int)ProcessQuestTypeId.THREE_STAR_NORMAL_LEVEL, 35);
        TestGame.Tap("ProcessQuestClose");
        TestGame.Tap("ProcessQuestButton");
        TestGame.Tap("ProcessClaim1");
        TestGame.Tap("ProcessClaim1");
        // GetComponentsInChildren skips inactive objects by default, so 3 counts only visible
        // reward slots.
        Assert.Equal(3, EngineHost.FindAny("ProcessClaim1").transform.parent.GetComponentsInChildren<DailyQuestItemRewarder>().Length);
    }

    [Fact]
    public void MarketBuyDoublesThePriceAndVideoRefreshes()
    {
        Lobby();
        // Sets coins to exactly 4000, the first item's price, so one buy leaves 0 and a second
        // must fail.
        P.AddCoin(4000 - P.coin);
        TestGame.Tap("MarketButton");
        EngineHost.Step(2);
        Assert.Equal("4000", CellText("MarketBuy1", "textCost"));
        TestGame.Tap("MarketBuy1");
        Assert.Equal(0, P.coin);
        // Each buy doubles the price, 4000 to 8000, and the bought count shows 1.
        Assert.Equal("8000", CellText("MarketBuy1", "textCost"));
        Assert.Equal("1", CellText("MarketBuy1", "amountItem"));
        TestGame.Tap("MarketBuy1");
        Assert.Equal("没有足够的金币!", TestGame.TextOf("PopupTitle"));
        TestGame.Tap("PopupNo");
        TestGame.Tap("MarketRefresh");
        EngineHost.Step(2);
        // After the video refresh, TIME_BUY_0, the buy count of the first cell, is back to 0.
        Assert.Equal(0, PlayerPrefs.GetInt("TIME_BUY_0"));
    }

    [Fact]
    public void ChestsOpenWithKeysCoinsAndVideo()
    {
        Lobby();
        // A fixed seed makes the chest rewards the same on every run.
        UnityEngine.Random.InitState(3);
        TestGame.Tap("ChestButton");
        EngineHost.Step(2);
        Assert.Equal(1, P.commonKey);
        TestGame.Tap("ChestOne1");
        Assert.Equal(0, P.commonKey);
        Assert.Equal(1, P.GetQuantityItem((int)DailyQuestTypeId.OPEN_GOLD_CHEST));
        // Waits out the opening so the reward panel is up.
        EngineHost.Wait(2.5f);
        Assert.True(TestGame.Shown("ChestRewardOk"));
        TestGame.Tap("ChestRewardOk");
        Assert.EndsWith("后免费", TestGame.TextOf("txtTimeCounter"));
        int coin = P.coin;
        // With the key used and the free timer running, the second open costs 300 coins.
        TestGame.Tap("ChestOne1");
        Assert.Equal(coin - 300, P.coin);
        Assert.Equal(1, P.mysteryKey);
        TestGame.Tap("ChestOne2");
        EngineHost.Wait(0.5f);
        Assert.Equal(0, P.mysteryKey);
        Assert.Equal(1, P.GetQuantityItem((int)DailyQuestTypeId.OPEN_MYSTERY_CHEST));
        // Ten mystery chests cost gems the fresh profile lacks, so the popup reports it.
        TestGame.Tap("ChestTen2");
        Assert.Equal("没有足够的宝石!", TestGame.TextOf("PopupTitle"));
        TestGame.Tap("PopupNo");
        UnityEngine.Object.Destroy(EngineHost.FindAny("OpenChest(Clone)"));
        EngineHost.Step();
        TestGame.Tap("ChestButton");
        EngineHost.Step(2);
        // After the chest popup is built a second time, each delegate holds two handlers.
        Assert.Equal(2, EventMainMenuManager.instance.delegateOnUpdateChestButton.GetInvocationList().Length);
        Assert.Equal(2, EventMainMenuManager.instance.delegateCheckRefreshChest.GetInvocationList().Length);
    }

    [Fact]
    public void GemShopListsPacksFreeGemsByVideoAndDailyPacksPayOnce()
    {
        Lobby();
        TestGame.Tap("GemShopButton");
        Assert.True(TestGame.Shown("GemItem gems.small"));
        Assert.Equal("每天 x 30 天", EngineHost.FindAny("GemItem daily.gems").transform.Find("txtDaily").GetComponent<Text>().text);
        int gem = P.gem;
        // Free gems go through a confirm and a video, and add YAdsController.freegems.
        TestGame.Tap("FreeGemsButton");
        TestGame.Tap("PopupYes");
        EngineHost.Wait(0.5f);
        Assert.Equal(gem + YAdsController.freegems, P.gem);

        // Marks the daily.gems pack active and started now, so the next boot pays its day.
        PlayerPrefs.SetInt("ActiveDailyPackdaily.gems", 1);
        PlayerPrefs.SetString("StartDailyDaydaily.gems0", DateTime.Now.ToBinary().ToString());
        gem = P.gem;
        TestGame.Restart();
        Assert.Equal(gem + 50, P.gem);
        TestGame.Restart();
        // The second Restart on the same day pays nothing more.
        Assert.Equal(gem + 50, P.gem);
    }

    [Fact]
    public void SpecialOfferShowsPriceAndCountdownBuyGrantsNothing()
    {
        TestGame.Start();
        EngineHost.Wait(0.5f);
        Assert.True(TestGame.Shown("SpecialPack"));
        Assert.Equal("$4.99", TestGame.TextOf("txtPrice"));
        Assert.EndsWith("后免费", TestGame.TextOf("txtCounterTime"));
        int gem = P.gem;
        TestGame.Tap("SpecialOfferBuy");
        Assert.Equal(gem, P.gem);
        // Buy grants no gems and does not mark pack 0 bought.
        Assert.False(SpecialOffController.IsPackBought(0));
        TestGame.Tap("SpecialOfferNotToday");
        TestGame.Restart();
        // After Not Today, the next boot does not show the pack.
        Assert.False(TestGame.Shown("SpecialPack"));
        TestGame.Tap("StarterPackButton");
        Assert.True(TestGame.Shown("StarterPack(Clone)"));
        // A bare prefab whose fields are filled by FillFields; its copy starts with imgShower
        // inactive.
        GameObject swap = EngineHost.NewPrefab("PackSwap");
        EngineHost.FillFields(swap.AddComponent<SpecialOfferPackSwapImage>());
        Assert.False(UnityEngine.Object.Instantiate(swap).transform.Find("imgShower").gameObject.activeSelf);
    }

    [Fact]
    public void RateUsThanksAndRemembersFiveStars()
    {
        Lobby();
        List<string> log = new List<string>();
        Action<string> old = EngineHost.Log;
        // Sends log lines to a list; the finally restores the old sink even when an assert fails.
        EngineHost.Log = log.Add;
        try
        {
            TestGame.Tap("RateUsButton");
            EngineHost.Step();
            TestGame.Tap("RateStar3");
            TestGame.Tap("RateSubmit");
            Assert.Equal("Done", TestGame.TextOf("PopupTitle"));
            // Three stars thanks the player but is not stored as five stars.
            Assert.False(RatePopUp.IsRatedFiveStar());
            TestGame.Tap("PopupOk");
            TestGame.Tap("RateUsButton");
            EngineHost.Step();
            TestGame.Tap("RateStar5");
            TestGame.Tap("RateSubmit");
        }
        finally { EngineHost.Log = old; }
        Assert.True(RatePopUp.IsRatedFiveStar());
        // Five stars opens the store page, seen through the captured log.
        Assert.Contains("OpenURL: market://details?id=com.rocket.battle.royal", log);
        TestGame.Tap("RateUsButton");
        EngineHost.Step();
        // Once rated five stars, the rate button no longer opens the popup.
        Assert.False(TestGame.Shown("RatePopUp"));
    }

    [Fact]
    public void MarketRestocksWhenItsHourIsUpAndQuestsWaitForTheirGoal()
    {
        Lobby();
        TestGame.Tap("DailyQuestButton");
        EngineHost.Step();
        // EngineHost.Tap is called directly because it returns false instead of throwing: with no
        // goal reached, claim cannot be tapped.
        Assert.False(EngineHost.Tap("QuestClaim"));
        TestGame.Tap("DailyQuestClose");

        P.AddGem(200);
        TestGame.Tap("MarketButton");
        EngineHost.Step();
        TestGame.Tap("MarketBuy2");
        Assert.Equal(1, PlayerPrefs.GetInt("TIME_BUY_1"));
        // Puts the saved restock time a second in the past; the next market open resets the buy
        // count and sets the next restock over 59 minutes ahead.
        PlayerPrefs.SetString("MarketNextTimeSave", DateTime.Now.AddSeconds(-1).ToBinary().ToString());
        TestGame.Restart();
        TestGame.Tap("MarketButton");
        EngineHost.Step();
        Assert.Equal(0, PlayerPrefs.GetInt("TIME_BUY_1"));
        Assert.True(DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("MarketNextTimeSave"))) > DateTime.Now.AddMinutes(59));
    }
}
