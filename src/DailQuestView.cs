/*
 * Builds and reorders the daily quest list UI. AddNewQuest appends an element to listQuest, and
 * the later calls address elements by that append position.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class DailQuestView : MonoBehaviour
{
    [SerializeField] Button btnCompleteAllButton;
    [SerializeField] DailyQuestUIElement elementUI;
    [SerializeField] Transform parentQuest;

    List<DailyQuestUIElement> listQuest = new List<DailyQuestUIElement>();

    public void AddNewQuest(int index, Sprite avatar, DailyQuestData dataQuest)
    {
        DailyQuestUIElement quest = Instantiate(elementUI);
        quest.SetData(index, avatar, dataQuest);
        quest.transform.SetParent(parentQuest, false);
        listQuest.Add(quest);
    }

    /// <summary>
    /// Each entry of listNewOrder is an append index, and its position in listNewOrder becomes the
    /// sibling index; for example, [2,0,1] puts quest 2 first. Placing from index 0 upward ends in
    /// the given order even though each move shifts the other children.
    /// </summary>
    public void ReOrderList(List<int> listNewOrder)
    {
        for (int i = 0; i < listNewOrder.Count; i++)
        {
            listQuest[listNewOrder[i]].transform.SetSiblingIndex(i);
        }
    }

    public void SetStateElement(int i ,bool isReceived,bool isDoneQuset , string process)
    {
        // i is the position from AddNewQuest, not the current on-screen order.
        listQuest[i].SetState(isReceived, isDoneQuset, process);
    }

    public void SetButtonCompleteAll(bool isDone)
    {
        btnCompleteAllButton.interactable = isDone;
    }
}
