/*
 * One day tile in the daily-login strip. SetUpBaseData fixes its day index, label, icon and amount
 * once. SetData then compares that index with the current day to show a received mark, a glow or
 * neither, and RewardThis switches the tile to received when the day is collected.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyElement : MonoBehaviour
{
    [SerializeField]
    private Text tittle = null;

    [SerializeField]
    private Image avatar = null;

    [SerializeField]
    private Text amount = null;

    [SerializeField]
    private GameObject receivedObj = null;

    [SerializeField]
    private GameObject glowObj = null;
    [SerializeField]
    private GameObject puzzleObject = null;

    private static string dayString = "第{0}天";

    private int index;

    public void SetUpBaseData(int index, Sprite avatar, int amount, bool isEnablePuzzle)
    {
        this.index = index;
        // The label shows index + 1, so day index 0 displays as day 1.
        tittle.text = string.Format(dayString, index + 1);
        puzzleObject.SetActive(isEnablePuzzle);
        this.avatar.sprite = avatar;
        this.amount.text = amount.ToString();
    }

    public void SetData(int indexToday)
    {
        // Both markers are cleared first, so the tile can be re-evaluated for another day without
        // leftover state.
        receivedObj.SetActive(false);
        glowObj.SetActive(false);
        if (index < indexToday)
        {
            DoReceived();
        }
        else if (index == indexToday)
        {
            DoReceiving();
        }
        else
        {
            DoNotReceive();
        }
    }

    void DoReceived()
    {
        receivedObj.SetActive(true);
    }

    void DoReceiving()
    {
        glowObj.SetActive(true);
    }


    void DoNotReceive()
    {
        receivedObj.SetActive(false);
    }

    public void RewardThis()
    {
        glowObj.SetActive(false);
        receivedObj.SetActive(true);
        ScoreBubble.Bubbling("收藏", transform.position, 2);
    }
}
