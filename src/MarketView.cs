/*
 * Creates the ten MarketElement slots under contentElement, numbering each with its position, and
 * forwards the refresh button to EventMainMenuManager. Init must run before MarketController reads
 * listMarketElement.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class MarketView : MonoBehaviour
{
    [SerializeField]
    private MarketElement marketElement;

    [SerializeField]
    private Transform contentElement;

    /// <summary>
    /// Button refresh market.
    /// </summary>
    [SerializeField]
    private Button btnUpdate;

    [SerializeField]
    private Text textTimeCountDown;

    [HideInInspector]
    public List<MarketElement> listMarketElement = new List<MarketElement>();

    public void Init()
    {
        // Ten slots match the fixed layout that MarketController fills: two card slots, four
        // equipment slots and four random slots.
        for (int i = 0; i < 10; i++)
        {
            MarketElement element = Instantiate(marketElement);
            element.index = i;
            element.transform.SetParent(contentElement, false);
            listMarketElement.Add(element);
        }
        btnUpdate.onClick.AddListener(OnClickUpdate);
        btnUpdate.GetComponentInChildren<Text>().text = "看视频刷新";
    }

    void OnClickUpdate()
    {
        EventMainMenuManager.instance.OnClickMarketUpdate();
    }

    public void ShowTime(string timeShow)
    {
        textTimeCountDown.text = "";
    }
}
