/*
 * Builds and drives the tile list for the daily-login panel. InitElement must be called for each
 * day in order before SetDayLogin, because the list position serves as the day index. The collect
 * button then reports the current day and marks its tile as collected.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DailyLoginView : MonoBehaviour
{
    [SerializeField]
    private DailyElement elementData = null;

    [SerializeField]
    private Transform content = null;

    [SerializeField]
    private Button collectBtn = null;

    [HideInInspector]
    public List<DailyElement> listElement = new List<DailyElement>();

    private int dayLogin;
    [SerializeField]
    private Canvas canvas = null;

    private void Awake()
    {
        collectBtn.onClick.AddListener(OnClicked);
        canvas.worldCamera = Camera.main;
    }

    public void InitElement(int index, Sprite avatar, int amount, bool isEnablePuzzle)
    {
        DailyElement newElment = Instantiate(elementData);
        newElment.SetUpBaseData(index, avatar, amount, isEnablePuzzle);
        // Passing false keeps the prefab's local layout values instead of preserving its world
        // position under the new parent.
        newElment.transform.SetParent(content, false);
        listElement.Add(newElment);
    }

    public void SetDayLogin(int indexDay)
    {
        dayLogin = indexDay;
        for (int i = 0; i < listElement.Count; i++)
        {
            listElement[i].SetData(indexDay);
        }
    }

    private void OnClicked()
    {
        EventMainMenuManager.instance.OnClickedDailyButton(dayLogin);
        listElement[dayLogin].RewardThis();
        // Hiding the button blocks a second collect from this panel instance.
        collectBtn.gameObject.SetActive(false);
    }
}
