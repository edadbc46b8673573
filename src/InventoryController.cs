/*
 * Drives the inventory screen through InventoryView. Awake builds enough card and item elements
 * for the shop lists and sets their fixed avatars and borders. Redraw then fills the counts for
 * the tab chosen by inventoryTypeShow and shows that panel, and each later OnEnable redraws so the
 * counts follow the player's current stock.
 */
using System.Collections.Generic;
using UnityEngine;

public class InventoryController : MonoBehaviour
{
    private InventoryView inventoryViewer;
    /// <summary>
    /// Picks which list Redraw refreshes and which panel it shows; Redraw handles ITEM and
    /// CHARACTER.
    /// </summary>
    public InventoryShow inventoryTypeShow;
    private bool isInited;

    private void Awake()
    {
        Init();
    }

    void DrawListCard()
    {
        DataController dataCtrl = DataController.Instance;
        List<ShopDataCharacter> listHeroesData = dataCtrl.shopdataController.listDataHeroes;
        List<ShopDataCard> listCard = dataCtrl.shopdataController.listDataCards;
        bool isUnlocked = false;
        int rarityCount;
        for (int i = 0; i < listHeroesData.Count; i++)
        {
            int idHero = listHeroesData[i].id;
            isUnlocked = dataCtrl.userController.IsThisHeroUnlocked(idHero);
            // listCard is read at the hero's position, so both shop lists must hold matching
            // entries in the same order.
            int currentCardQuantity = dataCtrl.userController.GetQuantityItem(listCard[i].id);
            int requireQuantity;
            if (isUnlocked)
            {
                rarityCount = dataCtrl.userController.GetHeroInventory(idHero).levelRarity;
                // Unlocked heroes use their own rarity level and the evolution board's piece
                // count; locked heroes use the card's starting rarity and the cards needed to get
                // the unit. In both cases the rarity also picks the border sprite.
                requireQuantity = dataCtrl.shopdataController.evolutionBoard.GetRequirePiece(rarityCount);
            }
            else
            {
                rarityCount = (int) listCard[i].theStartRarity;
                requireQuantity = dataCtrl.GetNumberCardToGetUnit(idHero);
            }
            string textString = string.Format(StringHelper.PERCENT_STRING, currentCardQuantity, requireQuantity);
            Sprite bgSprite = dataCtrl.GetSpriteCardRarityLevel(rarityCount);
            // Progress is the ratio of owned to required cards: 6 of 10 gives 0.6.
            inventoryViewer.SetChangableDataCard(i, isUnlocked, bgSprite, textString,currentCardQuantity/(float)requireQuantity);
        }
    }

    void DrawListItem()
    {
        DataController dataCtrl = DataController.Instance;
        List<ShopDataItem> listItem = dataCtrl.shopdataController.listDataItems;

        bool isOwned = false;
        int quantity;
        for (int i = 0; i < listItem.Count; i++)
        {
            quantity = dataCtrl.userController.GetQuantityItem(listItem[i].id);
            // Items with a quantity of zero hide their element.
            isOwned = quantity > 0;
            inventoryViewer.SetChangableDataItem(i,quantity.ToString(), isOwned);
        }
    }


    void Init()
    {
        inventoryViewer = GetComponent<InventoryView>();

        DataController dataCtrl = DataController.Instance;
        List<ShopDataCharacter> listHeroes = dataCtrl.shopdataController.listDataHeroes;
        // Elements are created before any Set call because the view indexes its lists directly.
        inventoryViewer.FillElementCard(listHeroes.Count);

        Sprite avatar, boarder = null;
        int id;
        for (int i = 0; i < listHeroes.Count; i++)
        {
            id = listHeroes[i].id;
            avatar = dataCtrl.GetAvatarHeroesByIDHeroes(id);
            inventoryViewer.SetUnChangableDataCard(i, avatar);
        }

        List<ShopDataItem> listItem = dataCtrl.shopdataController.listDataItems;
        inventoryViewer.FillElementItem(listItem.Count);

        for (int i = 0; i < listItem.Count; i++)
        {
            ShopDataItem shopDataItemEach = listItem[i];
            id = shopDataItemEach.id;
            avatar = dataCtrl.GetItemAvatar(id);
            boarder = dataCtrl.GetNewBoarderItemOrCard(id,DataItemType.EQUIPMENT);
            inventoryViewer.SetUnChangableDataItem(i, avatar,boarder);
        }
        // isInited is set before Redraw so that later OnEnable calls know the elements exist.
        isInited = true;
        Redraw();
    }

    private void OnEnable()
    {
        if (!isInited) return;
        Redraw();
    }

    void Redraw()
    {
        switch (inventoryTypeShow)
        {
            case InventoryShow.ITEM:
                DrawListItem();
                break;
            case InventoryShow.CHARACTER:
                DrawListCard();
                break;
        }
        inventoryViewer.SetShow(inventoryTypeShow);
    }
}
