/*
 * Holds the inventory element instances and the two panels. The controller first grows the card
 * and item lists with the Fill methods, then writes data through index-based setters, and SetShow
 * swaps which panel is active and scrolled.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InventoryView : MonoBehaviour
{
    [SerializeField] private InventoryCardElement elementCard;
    [SerializeField] private InventoryItemElement elementItem;
    [SerializeField] private GameObject elementItemSlot;

    [SerializeField] private RectTransform heroPanel;
    [SerializeField] private RectTransform itemPanel;
    [SerializeField] private ScrollRect scroller;

    private List<InventoryCardElement> listElementCard = new List<InventoryCardElement>();
    private List<InventoryItemElement> listElementItem = new List<InventoryItemElement>();
    private List<GameObject> listElementItemSlot = new List<GameObject>();

    public void SetShow(InventoryShow typeShow)
    {
        switch (typeShow)
        {
            case InventoryShow.ITEM:
                itemPanel.gameObject.SetActive(true);
                heroPanel.gameObject.SetActive(false);
                // Pointing the ScrollRect at the visible panel keeps scrolling tied to the list on
                // screen.
                scroller.content = itemPanel;
                break;
            case InventoryShow.CHARACTER:
                itemPanel.gameObject.SetActive(false);
                heroPanel.gameObject.SetActive(true);
                scroller.content = heroPanel;
                break;
        }
    }


    /// <summary>
    /// The index must be below the count passed to FillElementCard, or the list lookup throws.
    /// </summary>
    public void SetUnChangableDataCard(int index, Sprite avatar)
    {
        listElementCard[index].SetUnchangaleData(avatar);
    }

    public void SetChangableDataCard(int index, bool isUnlocked,Sprite border, string amount, float processPercent)
    {
        listElementCard[index].SetChangaleData(isUnlocked,border,amount,processPercent);
    }


    public void SetUnChangableDataItem(int index, Sprite avatar, Sprite border)
    {
        listElementItem[index].SetUnchangaleData(avatar,border);
    }

    public void SetChangableDataItem(int index, string amount, bool isHadItem)
    {
        listElementItem[index].SetChangaleData(amount,isHadItem);
    }

    public void FillElementCard(int newCount)
    {
        // The lists only grow: with 3 elements and a newCount of 5, two are added; a smaller
        // newCount adds none and removes nothing.
        int numberPopup = newCount - listElementCard.Count;
        if (numberPopup <= 0) return;
        for (int i = 0; i < numberPopup; i++)
        {
            InventoryCardElement newElement = Instantiate(elementCard);
            // SetParent with false keeps the prefab's local layout values instead of preserving
            // its world position.
            newElement.transform.SetParent(heroPanel, false);
            listElementCard.Add(newElement);
        }
    }
    public void FillElementItem(int newCount)
    {
        int numberPopup = newCount - listElementItem.Count;
        if (numberPopup <= 0) return;
        for (int i = 0; i < numberPopup; i++)
        {
            // Each item sits inside its own slot object, so hiding an unowned item leaves its slot
            // in the itemPanel layout.
            GameObject emptyGameObject = Instantiate(elementItemSlot);
            emptyGameObject.transform.SetParent(itemPanel, false);
            listElementItemSlot.Add(emptyGameObject);
            
            InventoryItemElement newElement = Instantiate(elementItem);
            newElement.transform.SetParent(emptyGameObject.transform, false);
            listElementItem.Add(newElement);
        }
    }
}
