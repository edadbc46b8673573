/*
 * Handles chest opening. Awake builds one chest view per ChestData and subscribes to the
 * open-chest event. OnOpenChest checks and deducts keys, coins or gems for the requested count.
 * OpenChestItem then rolls that many rewards into listItemToAdd, and ApplyThisChest adds them to
 * the user, raises daily-quest counters and asks the view to animate them. listItemToAdd is shared
 * state: it is cleared at the start of each roll and the same list is handed to the view
 * afterwards.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class OpenChestController : MonoBehaviour
{
    OpenChestView openChestView;
    /// <summary>
    /// Indexed by casting typeOfChest, so the list order must match the enum order.
    /// </summary>
    List<ChestData> chestData;

    [SerializeField] Canvas thisCanvas;

    /// <summary>
    /// Reused buffer for a single open's rewards; the view receives this same list instance.
    /// </summary>
    List<ChestItemData> listItemToAdd = new List<ChestItemData>();

    void Awake()
    {
        openChestView = GetComponent<OpenChestView>();
        chestData = DataController.Instance.shopdataController.listDataChest;

        LoadDataChest();

        EventMainMenuManager.instance.delegateOnOpenChest += OnOpenChest;
        thisCanvas.worldCamera = Camera.main;
    }

    void LoadDataChest()
    {
        for (int i = 0; i < chestData.Count; i++)
        {
            openChestView.CreateAChest(chestData[i]);
        }
    }

    void OpenChestItem(int indexChest, int numberOpen)
    {
        int indexReward = 0;
        int i = 0;

        listItemToAdd.Clear();
        List<int> listIDCanReward = new List<int>();

        for (i = 0; i < numberOpen; i++)
        {

            // The flag is true only for the last roll of a ten-open; for example, with numberOpen
            // 10 it is true only when i is 9.
            ChestInforElement inforElement = chestData[indexChest].GetInforOpenned(i == numberOpen - 1 && numberOpen == 10);

            // The candidate list is rebuilt on each roll from every card whose start rarity, or
            // every item whose rarity, equals the rolled rarity.
            listIDCanReward.Clear();
            switch (inforElement.typeReturn)
            {
                case DataItemType.CARD_PIECE:
                    List<ShopDataCard> listCards = DataController.Instance.shopdataController.listDataCards;
                    for (int j = 0; j < listCards.Count; j++)
                    {
                        if (listCards[j].theStartRarity != inforElement.theRarity) continue;

                        listIDCanReward.Add(listCards[j].id);
                    }
                    break;
                case DataItemType.EQUIPMENT:
                    List<ShopDataItem> listItems = DataController.Instance.shopdataController.listDataItems;
                    for (int j = 0; j < listItems.Count; j++)
                    {
                        if (listItems[j].theRarity != inforElement.theRarity) continue;

                        listIDCanReward.Add(listItems[j].id);
                    }
                    break;
            }

            // Integer Random.Range excludes the maximum, so each candidate id is equally likely;
            // for example, 4 candidates give an index from 0 to 3.
            indexReward = Random.Range(0, listIDCanReward.Count);
            AddNewRewardId(inforElement.typeReturn, listIDCanReward[indexReward], inforElement.amount);
        }

        ApplyThisChest(indexChest);
    }

    void AddNewRewardId(DataItemType typeItem, int id, int amount)
    {
        listItemToAdd.Add(new ChestItemData(typeItem, id, amount));
    }

    void ApplyThisChest(int indexChest)
    {
        ChestItemData reward;
        // Each rolled reward is added on its own, so an id rolled twice is added twice.
        for (int i = 0; i < listItemToAdd.Count; i++)
        {
            reward = listItemToAdd[i];
            DataController.Instance.userController.AddQuantityItem(reward.id, reward.quantity);
            Debug.Log("we give you " + reward.quantity + " of item have id :" + reward.id);
        }

        // The chest index is cast back to typeOfChest. Only gold and mystery chests add 1 to their
        // daily-quest counter, and they add 1 per call whatever the open count.
        typeOfChest chestType = (typeOfChest)indexChest;
        switch (chestType)
        {
            case typeOfChest.GOLD_CHEST:
                DataController.Instance.userController.AddQuantityItem((int)DailyQuestTypeId.OPEN_GOLD_CHEST, 1);
                break;
            case typeOfChest.MYSTERY_CHEST:
                DataController.Instance.userController.AddQuantityItem((int)DailyQuestTypeId.OPEN_MYSTERY_CHEST, 1);
                break;
        }

        openChestView.ShowChestReward(chestType, listItemToAdd);
    }

    /// <summary>
    /// time is the number of chests to open, handled as 1 or 10 in the branches below. Other chest
    /// types leave isCanOpen false, so nothing happens.
    /// </summary>
    void OnOpenChest(int time, typeOfChest indexChest)
    {
        bool isCanOpen = false;
        ProfileUserController userController = DataController.Instance.userController;
        switch (indexChest)
        {
            case typeOfChest.COMMON_CHEST:
                ChestData commonChest = chestData[(int)indexChest];
                // Keys are used first when there are enough for the whole count; for example, 10
                // keys for a ten-open deducts all 10. Otherwise a single open costs costPerOne
                // coins, or the coin-exchange prompt appears.
                if (userController.commonKey >= time)
                {
                    isCanOpen = true;
                    userController.AddCommonKey(time * -1);
                }
                else if (time == 1)
                {
                    if (userController.coin >= commonChest.costPerOne)
                    {
                        isCanOpen = true;
                        userController.AddCoin(commonChest.costPerOne * -1);
                    }
                    else
                    {
                        /// ask for buy 
                        PopUpManager.instance.AskForExchangeCoin();
                    }
                }
                else if (time == 10)
                {
                    isCanOpen = true;
                }
                break;
            case typeOfChest.MYSTERY_CHEST:
                ChestData mysteryChest = chestData[(int)indexChest];
                // Mystery chests also use keys first. A ten-open without enough keys costs
                // costPerTen gems, or the gem-purchase prompt appears.
                if (userController.mysteryKey >= time)
                {
                    isCanOpen = true;
                    userController.AddMysteryKey(time * -1);
                }
                else if (time == 1)
                {
                    isCanOpen = true;
                }
                else if (time == 10)
                {
                    if (userController.gem >= mysteryChest.costPerTen)
                    {
                        isCanOpen = true;
                        userController.AddGem(mysteryChest.costPerTen * -1);
                    }
                    else
                    {
                        /// ask for buy 
                        PopUpManager.instance.AskForBuyGem();
                    }
                }
                break;
        }

        // A failed payment stops here, so nothing is rolled and the chest buttons are not
        // refreshed.
        if (!isCanOpen) return;

        OpenChestItem((int)indexChest, time);

        // The refresh runs only after a successful open, after the payment has been deducted.
        EventMainMenuManager.instance.UpdateChestButton();
        EventMainMenuManager.instance.UpdateChestCountDown((int)indexChest);
    }
}
