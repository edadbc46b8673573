/*
 * One market slot. SetData fills its picture, name, price unit and base cost for an offered card
 * or equipment, and SetChangeableData refreshes the shown price and owned amount. The price
 * doubles with each purchase through a per-slot counter kept in PlayerPrefs, which
 * MarketController resets on every reroll. A click checks the user's balance and either opens a
 * top-up prompt or passes the purchase to EventMainMenuManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class MarketElement : MonoBehaviour
{
    /// <summary>
    /// Base cost times 2 to the power of this slot's purchases since the last reroll; e.g. 100 gems
    /// after three purchases costs 800.
    /// </summary>
    int finalCost => cost * (int)Mathf.Pow(2f, timeBuy);

    [SerializeField]
    Image imgAvatar = null;
    [SerializeField]
    Image imgBounder = null;
    [SerializeField]
    Text nameItem = null;
    [SerializeField]
    Text amountItem = null;
    [SerializeField]
    Text textCost = null;

    [SerializeField]
    Image imgCostUnit = null;

    [SerializeField]
    Button btnBuy = null;

    /// <summary>
    /// Set by MarketView to the slot position 0–9. It names this slot's PlayerPrefs key and tells
    /// MarketController which slot was bought.
    /// </summary>
    public int index;

    [SerializeField]
    GameObject puzzleObject = null;

    string itemName;
    int idItem;
    int cost;
    static Color colorGem = new Color(0.16078432f, 0.6784314f, 0.9411765f, 1f);
    static Color colorCoin = new Color(0.9843137f, 0.9254902f, 0.42745098f, 1f);

    Animation anim;

    const string stringKeyBuy = "TIME_BUY_{0}";

    CoinOrGem unitBuy;

    Rarity rarity;
    string keyTimeFinal
    {
        get
        {
            return string.Format(stringKeyBuy, index);
        }
    }

    /// <summary>
    /// Stored under TIME_BUY_ plus index, so the count survives scene loads and app restarts until
    /// ClearTimeBuy resets it.
    /// </summary>
    public int timeBuy
    {
        get
        {
            return PlayerPrefs.GetInt(keyTimeFinal, 0);
        }
        set
        {
            PlayerPrefs.SetInt(keyTimeFinal, value);
        }
    }

    void Awake()
    {
        btnBuy.onClick.AddListener(OnClickBuy);
        anim = GetComponent<Animation>();
    }

    public void SetData(int id, DataItemType itemType, Rarity itemRarity, string itemName)
    {
        rarity = itemRarity;
        idItem = id;
        this.itemName = itemName;
        nameItem.text = this.itemName.ToString();
        Sprite spriteBounder = DataController.Instance.GetBoarderItemOrCard(idItem, itemType);
        imgBounder.sprite = spriteBounder;
        // Falls back to the border sprite if itemType is neither a card piece nor equipment.
        Sprite avatar = spriteBounder;
        switch (itemType)
        {
            case DataItemType.CARD_PIECE:
                avatar = DataController.Instance.GetAvatarHeroesByIDCards(idItem);
                puzzleObject.SetActive(true);
                break;
            case DataItemType.EQUIPMENT:
                puzzleObject.SetActive(false);
                avatar = DataController.Instance.GetItemAvatar(idItem);
                break;
            default:
                break;
        }
        imgAvatar.sprite = avatar;

        unitBuy = MarketController.TypeOfCost(itemType, itemRarity);
        cost = MarketController.CostAmount(itemType, itemRarity);

        // Coin uses listSpriteBaseData[0] and gem uses listSpriteBaseData[1] as the currency icon,
        // each with a matching text colour.
        switch (unitBuy)
        {
            case CoinOrGem.COIN:
                imgCostUnit.sprite = DataController.Instance.dataResource.listSpriteBaseData[0];
                textCost.color = colorCoin;
                break;
            case CoinOrGem.GEM:
                imgCostUnit.sprite = DataController.Instance.dataResource.listSpriteBaseData[1];
                textCost.color = colorGem;
                break;
            default:
                break;
        }
    }

    public void ClearTimeBuy()
    {
        timeBuy = 0;
    }

    public void SetChangeableData(int quantity)
    {
        // Reads timeBuy at call time, so this must run after AddTimeBuy to show the new price.
        textCost.text = finalCost.ToString();
        amountItem.text = quantity.ToString();
    }

    void OnClickBuy()
    {
        int currentMoney = 0;
        switch (unitBuy)
        {
            case CoinOrGem.COIN:
                currentMoney = DataController.Instance.userController.coin;
                break;
            case CoinOrGem.GEM:
                currentMoney = DataController.Instance.userController.gem;
                break;
            default:
                break;
        }

        // Compares the price against the currency chosen in SetData; a price equal to the balance
        // is allowed.
        if (finalCost > currentMoney)
        {
            switch (unitBuy)
            {
                case CoinOrGem.COIN:
                    PopUpManager.instance.AskForExchangeCoin();
                    break;
                case CoinOrGem.GEM:
                    PopUpManager.instance.AskForBuyGem();
                    break;
                default:
                    break;
            }
        }
        else
        {
            EventMainMenuManager.instance.OnClickBuyItem(unitBuy, finalCost, idItem, index);
        }
    }

    public void AddTimeBuy()
    {
        timeBuy = timeBuy + 1;
        // Calling Stop before Play restarts the clip from the beginning even if it is still
        // playing.
        anim.Stop();
        anim.Play();
    }


}
