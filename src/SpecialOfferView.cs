/*
 * View for the special offer popup: forwards buy input and show-today toggle input to
 * SpecialOffController, and displays the price and countdown text that it supplies.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpecialOfferView : MonoBehaviour
{
    [SerializeField] private Button btnBuy;
    [SerializeField] private Text txtPrice;
    [SerializeField] private Text txtCounterTime;
    [SerializeField] private GameObject[] listGameObjectBanner;
    [SerializeField] private Sprite spr3in1;
    [SerializeField] private Sprite spr4in1;
    [SerializeField] private Image packTypeImage;
    private SpecialOffController controller;

    [SerializeField] private Toggle showTodayToggle;
    public void InitData(SpecialOffController control)
    {
        controller = control;
        btnBuy.onClick.AddListener(BuyThisSpecial);
        // The toggle is set before its listener is added, so loading the stored state does not
        // write it back; the toggle being on means showing is turned off.
        showTodayToggle.isOn = !SpecialOffController.AllowShowToday();
        showTodayToggle.onValueChanged.AddListener(OnToggleChange);
    }

    public void ShowOffer(int index,bool is3in1,string price)
    {
        for (int i = 0; i < listGameObjectBanner.Length; i++)
        {
            // Every banner object is turned off before the pack image and price are set.
            listGameObjectBanner[i].SetActive(false);
        }
        packTypeImage.sprite = spr4in1;
        txtPrice.text = price;
    }

    public void ShowTimeCD(string textTime)
    {
        txtCounterTime.text = textTime;
    }

    void BuyThisSpecial()
    {
        controller.RequestBuyProduct();
    }

    void OnToggleChange(bool isOn)
    {
        controller.OnToggleTodayChange(isOn);
    }
}
