using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One gem pack in the gem shop. Its buy button asks InAppShop to buy the pack's product.
/// </summary>
public class GemItem : MonoBehaviour
{
    [SerializeField] private Text txtAmountGem;
    [SerializeField] private Text txtAmountStamina;
    [SerializeField] private Text txtPrice;
    [SerializeField] private Text txtDaily;
    [SerializeField] private Button btnBuy;

    private GemData gemData;

    /// <summary>
    /// Shows the pack: gems, stamina (hidden when none), the daily-pack days, and wires the buy
    /// button.
    /// </summary>
    public void Initer(GemData data)
    {
        gemData = data;
        gameObject.name = "GemItem " + data.id;
        if (txtAmountGem != null) txtAmountGem.text = data.amountGem.ToString();
        if (txtAmountStamina != null)
        {
            txtAmountStamina.text = data.amountStamina.ToString();
            txtAmountStamina.gameObject.SetActive(data.amountStamina > 0);
        }
        if (txtDaily != null)
        {
            txtDaily.text = data.isDaily ? string.Format("每天 x {0} 天", data.dailyDay) : string.Empty;
            txtDaily.gameObject.SetActive(data.isDaily);
        }
        if (btnBuy == null) btnBuy = GetComponent<Button>();
        if (btnBuy != null)
        {
            btnBuy.onClick.RemoveAllListeners();
            btnBuy.onClick.AddListener(OnClickBuy);
        }
    }

    /// <summary>
    /// The store's price text; null (no store) keeps the current text.
    /// </summary>
    public void setOnlinePrice(string price)
    {
        if (price == null || txtPrice == null) return;
        txtPrice.text = price;
    }

    /// <summary>
    /// A buy-once pack already bought leaves the shop.
    /// </summary>
    public void DestroyButton()
    {
        if (btnBuy != null) btnBuy.interactable = false;
        Destroy(gameObject);
    }

    void OnClickBuy()
    {
        if (gemData == null) return;
        AudioAssistant.Shot(StringHelper.SOUND_BUTTON);
        InAppShop.instance.BuyProduct(gemData.id);
    }
}
