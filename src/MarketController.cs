/*
 * Runs the ten-slot market. On Awake it splits all shop items and cards into per-rarity pools,
 * then either restores the saved offer from PlayerPrefs or rolls a new one. Slots 0–1 hold one
 * card per card pool, slots 2–5 one equipment per equipment pool, and slots 6–9 random distinct
 * picks. listIdExist and listItemType record the offered ids and kinds in the order slots are
 * filled, and nextTime marks when the offer expires. A coroutine updates the countdown and rerolls
 * at zero, and each purchase doubles that slot's price.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MarketController : MonoBehaviour
{
    MarketView marketView;
    /// <summary>
    /// Equipment pools by rarity; entries of any other rarity are left out of every pool.
    /// </summary>
    List<ShopDataItem> listDataEquipCommon = new List<ShopDataItem>();
    List<ShopDataItem> listDataEquipNormal = new List<ShopDataItem>();
    List<ShopDataItem> listDataEquipRare = new List<ShopDataItem>();
    List<ShopDataItem> listDataEquipEpic = new List<ShopDataItem>();

    /// <summary>
    /// Card pools by starting rarity, so only COMMON and NORMAL cards can appear in the market.
    /// </summary>
    List<ShopDataCard> listDataCardCommon = new List<ShopDataCard>();
    List<ShopDataCard> listDataCardNormal = new List<ShopDataCard>();
    /// <summary>
    /// Ids offered in the current roll, in the order slots are filled; the extra picks for slots
    /// 6–9 also check this list to reject duplicates.
    /// </summary>
    List<int> listIdExist = new List<int>();

    /// <summary>
    /// Parallel to listIdExist: 0 for a card and 1 for equipment, saved as the itemTypeSave
    /// entries.
    /// </summary>
    List<int> listItemType = new List<int>();
    DateTime nextTime;

    /// <summary>
    /// Lifetime of each offer: 60 minutes from the reroll.
    /// </summary>
    TimeSpan defaultSpan = new TimeSpan(0, 60, 0);

    string stringTimeShow = "更新时间 : {0:00}:{1:00}";
    Coroutine countDownCoroutine;

    [SerializeField]
    Canvas thisCanvas = null;
    void Awake()
    {
        //Get data Market
        marketView = GetComponent<MarketView>();
        // Init must run first, because it creates the ten MarketElement slots that both the
        // restore and the reroll write into.
        marketView.Init();

        //get data list items
        List<ShopDataItem> all_data_items = DataController.Instance.shopdataController.listDataItems;
        for (int i = 0; i < all_data_items.Count; i++)
        {

            if (all_data_items[i].theRarity == Rarity.COMMON)
            {
                listDataEquipCommon.Add(all_data_items[i]);
            }
            else if (all_data_items[i].theRarity == Rarity.NORMAL)
            {
                listDataEquipNormal.Add(all_data_items[i]);
            }
            else if (all_data_items[i].theRarity == Rarity.RARE)
            {
                listDataEquipRare.Add(all_data_items[i]);
            }
            else if (all_data_items[i].theRarity == Rarity.EPIC)
            {
                listDataEquipEpic.Add(all_data_items[i]);
            }
        }

        List<ShopDataCard> all_data_cards = DataController.Instance.shopdataController.listDataCards;
        for (int i = 0; i < all_data_cards.Count; i++)
        {
            if (all_data_cards[i].theStartRarity == Rarity.COMMON)
            {
                listDataCardCommon.Add(all_data_cards[i]);
            }
            else if (all_data_cards[i].theStartRarity == Rarity.NORMAL)
            {
                listDataCardNormal.Add(all_data_cards[i]);
            }
        }

        EventMainMenuManager.instance.delegateOnClickedMarketUpdate += AskToPurchaseRefresh;
        EventMainMenuManager.instance.delegateBuyItem += OnClickBuyItem;
        // Runs after the pools are filled, since a reroll draws from them.
        ResetStoreWhenComeBack();

        //get world for canvas
        thisCanvas.worldCamera = Camera.main;
    }

    private void OnEnable()
    {
        // Stops any earlier countdown so that re-enabling never leaves two running.
        if (countDownCoroutine != null)
        {
            StopCoroutine(countDownCoroutine);
        }
        countDownCoroutine = StartCoroutine(IShowTimeCD());
    }

    void ResetStoreWhenComeBack()
    {
        // The saved expiry key also serves as the marker that a saved offer exists.
        if (!IsHasSavedList())
        {
            RefreshStore();
        }
        else
        {
            // nextTime was stored with DateTime.ToBinary, so FromBinary restores it.
            nextTime = DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("MarketNextTimeSave")));
            TimeSpan deltaDate = DeltaTimeSpan();
            if (deltaDate.TotalSeconds <= 0)
            {
                RefreshStore();
            }
            else
            {
                Rarity rarity = Rarity.COMMON;
                string nameItem = string.Empty;
                // Restores all ten slots from idItemSave0–9 and itemTypeSave0–9; a missing key
                // reads as 0.
                for (int i = 0; i < 10; i++)
                {
                    int idBuy = PlayerPrefs.GetInt("idItemSave" + i, 0);
                    listIdExist.Add(idBuy);

                    DataItemType itemTypeBuy = (DataItemType)PlayerPrefs.GetInt("itemTypeSave" + i, 0);
                    if (itemTypeBuy == DataItemType.CARD_PIECE)
                    {
                        // Saved values are ids, not list positions. HASH_ID_CARDS maps the id to
                        // its index in listDataCards, and HASH_ID_ITEMS does the same for items
                        // below.
                        int idInHashID = DataConfig.HASH_ID_CARDS[idBuy];
                        ShopDataCard shopDataCard = DataController.Instance.shopdataController.listDataCards[idInHashID];
                        rarity = shopDataCard.theStartRarity;
                        nameItem = shopDataCard.nameItem;
                    }
                    else if (itemTypeBuy == DataItemType.EQUIPMENT)
                    {
                        int idInHashID = DataConfig.HASH_ID_ITEMS[idBuy];
                        ShopDataItem shopDataItem = DataController.Instance.shopdataController.listDataItems[idInHashID];
                        rarity = shopDataItem.theRarity;
                        nameItem = shopDataItem.nameItem;
                    }

                    marketView.listMarketElement[i].SetData(idBuy, itemTypeBuy, rarity, nameItem);
                }
                // Shows the owned quantity of each restored id.
                UpdateChangeableData();
            }
        }
    }

    void SaveCurrentList()
    {
        // Writes one pair of keys per filled slot, then the expiry, which marks the save as
        // present.
        for (int i = 0; i < listIdExist.Count; i++)
        {
            PlayerPrefs.SetInt("idItemSave" + i, listIdExist[i]);
            PlayerPrefs.SetInt("itemTypeSave" + i, listItemType[i]);
        }
        PlayerPrefs.SetString("MarketNextTimeSave", nextTime.ToBinary().ToString());
    }

    public bool IsHasSavedList()
    {
        return PlayerPrefs.HasKey("MarketNextTimeSave");
    }

    //bán Coin hoặc Gem

    public static CoinOrGem TypeOfCost(DataItemType itemType, Rarity theRarity)
    {
        // Any item type or rarity not listed keeps the COIN default; for example, a NORMAL card
        // costs gems while a NORMAL equipment costs coins.
        CoinOrGem theType = CoinOrGem.COIN;
        if (itemType == DataItemType.CARD_PIECE)
        {
            switch (theRarity)
            {
                case Rarity.COMMON:
                    theType = CoinOrGem.COIN;
                    break;
                case Rarity.NORMAL:
                    theType = CoinOrGem.GEM;
                    break;
                default:
                    break;
            }
        }
        else if (itemType == DataItemType.EQUIPMENT)
        {
            switch (theRarity)
            {
                case Rarity.COMMON:
                    theType = CoinOrGem.COIN;
                    break;
                case Rarity.NORMAL:
                    theType = CoinOrGem.COIN;
                    break;
                case Rarity.RARE:
                    theType = CoinOrGem.GEM;
                    break;
                case Rarity.EPIC:
                    theType = CoinOrGem.GEM;
                    break;
                default:
                    break;
            }
        }

        return theType;
    }

    public static int CostAmount(DataItemType itemType, Rarity theRarity)
    {
        // Base price before the per-slot doubling in MarketElement, in the unit chosen by
        // TypeOfCost. A COMMON card is 4000 coins and a NORMAL card 30 gems; unlisted
        // combinations, such as a RARE card piece, stay 0.
        int amount = 0;
        if (itemType == DataItemType.CARD_PIECE)
        {
            switch (theRarity)
            {
                case Rarity.COMMON:
                    amount = 4000;
                    break;
                case Rarity.NORMAL:
                    amount = 30;
                    break;
                default:
                    break;
            }
        }
        else if (itemType == DataItemType.EQUIPMENT)
        {
            switch (theRarity)
            {
                case Rarity.COMMON:
                    amount = 1500;
                    break;
                case Rarity.NORMAL:
                    amount = 3000;
                    break;
                case Rarity.RARE:
                    amount = 100;
                    break;
                case Rarity.EPIC:
                    amount = 200;
                    break;
                default:
                    break;
            }
        }

        return amount;
    }

    void AskToPurchaseRefresh()
    {
        YAdsController.ShowVideo(5, "黑市刷新", "");
    }

    void OnClickRefesh()
    {
        // Charges a flat 30 gems per manual reroll; without enough gems it opens the gem purchase
        // prompt instead.
        if (DataController.Instance.userController.gem >= 30)
        {
            DataController.Instance.userController.AddGem(-30);
            RefreshStore();
        }
        else
        {
            PopUpManager.instance.AskForBuyGem();
        }
    }

    void RefreshStore()
    {
        // Both lists are rebuilt from scratch so that ids from the previous offer do not block new
        // picks.
        listIdExist.Clear();
        listItemType.Clear();

        int indexItem = 0;
        int countError = 0;

        // Keys 0 and 1 double as the slot indexes for the fixed card picks.
        Dictionary<int, List<ShopDataCard>> cardPools = new Dictionary<int, List<ShopDataCard>>
        {
            { 0, listDataCardCommon },
            { 1, listDataCardNormal }
        };

        // Fixed picks take one random card from each non-empty pool; an empty pool leaves its slot
        // untouched.
        for (int i = 0; i < cardPools.Count; i++)
        {
            if (cardPools[i].Count != 0)
            {
                int indexSelect = UnityEngine.Random.Range(0, cardPools[i].Count);
                ShopDataCard shopData = cardPools[i][indexSelect];
                int idBuy = shopData.id;
                Rarity theRarity = shopData.theStartRarity;
                marketView.listMarketElement[i].SetData(idBuy, DataItemType.CARD_PIECE, theRarity, shopData.nameItem);
                listIdExist.Add(idBuy);
                listItemType.Add(0);

            }
        }


        Dictionary<int, List<ShopDataItem>> equipPools = new Dictionary<int, List<ShopDataItem>>
        {
            { 0, listDataEquipCommon },
            { 1, listDataEquipNormal },
            { 2, listDataEquipRare },
            { 3, listDataEquipEpic },
        };

        for (int i = 0; i < equipPools.Count; i++)
        {
            if (equipPools[i].Count != 0)
            {
                int indexSelect = UnityEngine.Random.Range(0, equipPools[i].Count);
                ShopDataItem shopData = equipPools[i][indexSelect];
                int idBuy = shopData.id;
                Rarity theRarity = shopData.theRarity;
                // Equipment pool i fills slot 2 + i, so slots 2–5 hold common, normal, rare and
                // epic in that order.
                marketView.listMarketElement[2 + i].SetData(idBuy, DataItemType.EQUIPMENT, theRarity, shopData.nameItem);
                listIdExist.Add(idBuy);
                listItemType.Add(1);
            }
        }

        // Fills the four extra slots 6–9. Each attempt picks cards or equipment with equal odds,
        // then a random pool and entry. An empty pool or an id already offered uses up an attempt
        // without filling a slot. Once 100 attempts are spent, any unfilled extra slots are left
        // as they were.
        while (indexItem <= 3 && countError < 100)
        {
            countError++;
            // Random.Range with int bounds excludes the maximum, so this yields 0 or 1.
            int randomSelectData = UnityEngine.Random.Range(0, 2);
            if (randomSelectData == 1)
            {
                int randomCardData = UnityEngine.Random.Range(0, cardPools.Count);
                if (cardPools[randomCardData].Count == 0)
                {
                    continue;
                }

                int randomIndexSelect = UnityEngine.Random.Range(0, cardPools[randomCardData].Count);
                int pickedId = cardPools[randomCardData][randomIndexSelect].id;


                if (listIdExist.Contains(pickedId))
                {
                    continue;
                }


                ShopDataCard shopData = cardPools[randomCardData][randomIndexSelect];
                Rarity theRarity = cardPools[randomCardData][randomIndexSelect].theStartRarity;
                marketView.listMarketElement[6 + indexItem].SetData(pickedId, DataItemType.CARD_PIECE, theRarity, shopData.nameItem);
                listIdExist.Add(pickedId);
                listItemType.Add(0);
            }
            else
            {
                int indexInDict = UnityEngine.Random.Range(0, equipPools.Count);
                if (equipPools[indexInDict].Count == 0)
                {
                    continue;
                }
                randomSelectData = UnityEngine.Random.Range(0, equipPools[indexInDict].Count);
                int pickedId = equipPools[indexInDict][randomSelectData].id;

                if (listIdExist.Contains(pickedId))
                {
                    continue;
                }
                ShopDataItem shopData = equipPools[indexInDict][randomSelectData];
                Rarity theRarity = equipPools[indexInDict][randomSelectData].theRarity;
                marketView.listMarketElement[6 + indexItem].SetData(pickedId, DataItemType.EQUIPMENT, theRarity, shopData.nameItem);
                listIdExist.Add(pickedId);
                listItemType.Add(1);
            }

            indexItem++;
        }

        // A new offer resets every slot's purchase count, so prices return to their base values.
        for (int i = 0; i < marketView.listMarketElement.Count; i++)
        {
            marketView.listMarketElement[i].ClearTimeBuy();
        }

        // Order matters: quantities read the new listIdExist, and the save needs the new nextTime
        // from CreateNewTime.
        UpdateChangeableData();
        CreateNewTime();
        SaveCurrentList();
    }

    IEnumerator IShowTimeCD()
    {
        while (true)
        {
            TimeSpan deltaDate = DeltaTimeSpan();
            // Seconds left within the current minute. For example, 754.6 s left truncates to 754;
            // Minutes is 12, so 754 − 720 = 34, shown as 12:34.
            int seconds = (int)deltaDate.TotalSeconds - deltaDate.Days * 86400 - deltaDate.Hours * 3600 - deltaDate.Minutes * 60;
            // At expiry the store rerolls, which moves nextTime 60 minutes ahead, and this tick
            // shows the full 60:00.
            if (deltaDate.TotalSeconds <= 0)
            {
                RefreshStore();
                marketView.ShowTime(string.Format(stringTimeShow, (int)defaultSpan.TotalMinutes, defaultSpan.Seconds));
            }
            else
            {
                // Hours are not part of the text; only the minute component and the seconds are
                // shown, e.g. 59:59 just after a reroll.
                marketView.ShowTime(string.Format(stringTimeShow, deltaDate.Minutes, seconds));
            }
            yield return Yielders.Get(1f);
        }
    }

    TimeSpan DeltaTimeSpan()
    {
        // Positive while the offer is valid; zero or negative means it has expired. Uses local
        // time, matching CreateNewTime.
        return nextTime - DateTime.Now;
    }

    void UpdateChangeableData()
    {
        for (int i = 0; i < listIdExist.Count; i++)
        {
            // Slot i shows the owned quantity of the i-th recorded id; this runs after a load,
            // after a reroll and after each purchase.
            marketView.listMarketElement[i].SetChangeableData(DataController.Instance.userController.GetQuantityItem(listIdExist[i]));
        }
    }

    void CreateNewTime()
    {
        nextTime = DateTime.Now + defaultSpan;
    }

    void OnClickBuyItem(CoinOrGem unitCost, int amount, int id, int index)
    {
        // amount is the slot's price at click time, which already includes any earlier doublings.
        switch (unitCost)
        {
            case CoinOrGem.COIN:
                DataController.Instance.userController.AddCoin(-amount);
                break;
            case CoinOrGem.GEM:
                DataController.Instance.userController.AddGem(-amount);
                break;
            default:
                break;
        }

        // Incrementing the count before UpdateChangeableData makes the slot display the doubled
        // price at once; e.g. 1500 becomes 3000.
        marketView.listMarketElement[index].AddTimeBuy();
        // Each purchase grants exactly one unit of the item, whatever price was paid.
        DataController.Instance.userController.AddQuantityItem(id, 1);

        UpdateChangeableData();
    }

    public void Update()
    {
        // Polls the static YAdsController.marketRefflect flag. When it is set, the store rerolls
        // once and the flag is cleared so the reroll does not repeat on the next frame.
        if (YAdsController.marketRefflect)
        {
            RefreshStore();
            YAdsController.marketRefflect = false;
        }
    }
}
