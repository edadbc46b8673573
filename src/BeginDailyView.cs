/*
 * Spawns one BeginDayElement per reward day under a shared parent and keeps them in creation
 * order, so a list position equals the index passed to InitNewDayElement. SetStateDay then passes
 * the current day to every element so each can choose its look.
 */
using System.Collections.Generic;
using UnityEngine;

public class BeginDailyView : MonoBehaviour
{
    [SerializeField] BeginDayElement dayElement;
    [SerializeField] Transform parentDayLogin;
    List<BeginDayElement> listDayElements = new List<BeginDayElement>();

    public void InitNewDayElement(TypeReward rewardType, int index, Sprite avatar, int amount)
    {
        BeginDayElement element = Instantiate(dayElement);
        element.SetBaseData(index, avatar, amount,rewardType);
        listDayElements.Add(element);
        // Passing false keeps the prefab's local layout values instead of preserving its world
        // position.
        element.transform.SetParent(parentDayLogin, false);
    }

    public void SetStateDay(int dayGift)
    {
        for (int i = 0; i < listDayElements.Count; i++)
        {
            listDayElements[i].SetState(dayGift);
        }
    }
}
