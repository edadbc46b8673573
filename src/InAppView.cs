/*
 * Holds the shop's gem item widgets. InitItems appends one instance per call under the grid
 * parent, and every other call addresses items by that append order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InAppView : MonoBehaviour {

    [SerializeField] private GemItem gemItem;
    [SerializeField] private RectTransform parentGemItem;
    [SerializeField] private GameObject WindowObject;
    private RectTransform recTran;
    private List<GemItem> listGemItem = new List<GemItem>();
    private void Awake() {
        Init();
    }
    private void Init() {
        recTran = GetComponent<RectTransform>();
    }
    public void InitItems(GemData gemdata) {
        GemItem gem = Instantiate(gemItem);
        gem.transform.SetParent(parentGemItem, false);
        gem.Initer(gemdata);
        listGemItem.Add(gem);
    }

    public void InitPrice(int index, string price) {
        listGemItem[index].setOnlinePrice(price);
    }

    /// <summary>
    /// Calls DestroyButton on the item, but the item stays in listGemItem so later indexes still
    /// match gemDatas.
    /// </summary>
    public void RemoveElement(int index) {
        GemItem gemItem = listGemItem[index];
        gemItem.DestroyButton();
    }

    /// <summary>
    /// Sets the parent height as if items sit two per row: (cellY + spacingY) * count / 2 + cellY /
    /// 2. For example, cell 200, spacing 20 and 5 items give 550 + 100 = 650.
    /// </summary>
    public void ReScaleGrid(int gemDataLenght) {
        GridLayoutGroup gridLayout = parentGemItem.GetComponent<GridLayoutGroup>();
        parentGemItem.sizeDelta = new Vector2(parentGemItem.sizeDelta.x,(gridLayout.cellSize.y+gridLayout.spacing.y)*gemDataLenght/2+gridLayout.cellSize.y/2);
    }

    public void SetWindownOnOff(bool isActive) {
        WindowObject.SetActive(isActive);
    }
}
