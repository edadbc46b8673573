/*
 * Runs the special offer popup. Init loads the offer data, wires the view, shows an offer and
 * starts a 24-hour counter whose callback, SwapPack, picks a random unbought pack; the chosen pack
 * and each pack's bought flag are kept in PlayerPrefs. A purchase goes out through InAppShop, and
 * a matching purchase event grants the pack at the stored Index, picks another and hides the
 * popup. Once every pack is bought, the popup hides itself on init and on enable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpecialOffController : MonoBehaviour
{
    private SpecialOfferData[] listSpecialData;
    private SpecialOfferView specialView;
    private CounterRegen counterRegen;
    private ProfileUserController userData;

    private bool isInited;

    public delegate void OnChangeIndex();

    /// <summary>
    /// Static, so listeners are notified whenever the stored Index is set.
    /// </summary>
    public static OnChangeIndex delegateChangeIndex;

    /// <summary>
    /// Period handed to the counter: 0 days, 24 hours.
    /// </summary>
    private System.TimeSpan spanTimeCounter = new System.TimeSpan(0, 24, 0, 0);
    // Start is called before the first frame update
    void Start()
    {
        Init();
    }

    void Init()
    {
        listSpecialData = DataController.Instance.shopdataController.listSpecialsData;
        userData = DataController.Instance.userController;
        specialView = GetComponent<SpecialOfferView>();
        specialView.InitData(this);
        SetShowOffer(Index);
        counterRegen = CounterRegen.CreateACounter("SpecialOfferCounterTime", spanTimeCounter,
            SwapPack, null);
        // ShowTimeCD receives the remaining time and formats it as hh:mm:ss text.
        counterRegen.CreateShowTime(ShowTimeCD);
        isInited = true;
        if (IsAllPackBought())
        {
            gameObject.SetActive(false);
        }

        InAppShop.delegateDoneBuyItem += ReceiveBuyPack;
    }


    private void OnEnable()
    {
        // Skips the OnEnable that Unity runs before Start, before Init has loaded the data.
        if (!isInited) return;
        if (IsAllPackBought())
        {
            gameObject.SetActive(false);
        }
        SetShowOffer(Index);
        InAppShop.delegateDoneBuyItem += ReceiveBuyPack;
    }


    private void OnDisable()
    {
        InAppShop.delegateDoneBuyItem -= ReceiveBuyPack;
    }

    void ShowTimeCD(System.TimeSpan span)
    {
        specialView.ShowTimeCD(string.Format("{0:00}:{1:00}:{2:00}后免费", span.Hours, span.Minutes, span.Seconds));
    }

    void SwapPack(int amount)
    {
        List<int> listNotBoughtedPack = new List<int>();
        for (int i = 0; i < listSpecialData.Length; i++)
        {
            if (!IsPackBought(listSpecialData[i].idPack))
            {
                listNotBoughtedPack.Add(i);
            }
        }

        // When every pack is bought, Index is left unchanged.
        if (listNotBoughtedPack.Count == 0) return;
        // Random.Range with ints excludes the upper bound, so 3 unbought packs give a pick of 0, 1
        // or 2.
        int index = Random.Range(0, listNotBoughtedPack.Count);
        Index = listNotBoughtedPack[index];


        SetShowOffer(Index);
    }


    int Index
    {
        get => PlayerPrefs.GetInt("SpecialOfferIndex", 0);
        set
        {
            PlayerPrefs.SetInt("SpecialOfferIndex", value);
            delegateChangeIndex?.Invoke();
        }
    }

    public static bool IsPackBought(int id)
    {
        // A pack counts as bought only when its key holds 1; a missing key reads as 0.
        return PlayerPrefs.GetInt($"SpecialOfferStatusPack{id}", 0) == 1;
    }

    void SetBoughtPack(int id)
    {
        PlayerPrefs.SetInt($"SpecialOfferStatusPack{id}", 1);
    }

    bool IsAllPackBought()
    {
        for (int i = 0; i < listSpecialData.Length; i++)
        {
            if (!IsPackBought(listSpecialData[i].idPack)) return false;
        }

        return true;
    }
    void SetShowOffer(int index)
    {
        StartCoroutine(IShowOffer(0));
    }

    IEnumerator IShowOffer(int index)
    {
        yield return Yielders.Get(0.4f);
        var data = listSpecialData[index];
        string newPrice = InAppShop.instance.CheckPrice(StringHelper.listIdSpecialOffer[index]);
        // Falls back to the asset's localPrice when the store returns no price.
        if (newPrice == null) newPrice = data.localPrice;
        specialView.ShowOffer(index, data.is3in1,newPrice);
    }

    public void RequestBuyProduct()
    {
      InAppShop.instance.BuyProduct(StringHelper.listIdSpecialOffer[Index]);
    }

    void ReceiveBuyPack(string id)
    {
        Debug.Log(id);
        for (int i = 0; i < listSpecialData.Length; i++)
        {
            // Ordinal comparison against the prefixed product id; any listed offer that matches
            // leads to BuyAPack, which grants the pack at the stored Index.
            if (string.Equals(id, $"com.rocket.battle.royal.{StringHelper.listIdSpecialOffer[i]}", System.StringComparison.Ordinal))
            {
                BuyAPack();
                return;
            }
        }
    }

    public void BuyAPack()
    {
        var data = listSpecialData[Index];
        SetBoughtPack(data.idPack);
        PopUpManager.instance.ShowComfirm("恭喜", "付款成功");
        for (int i = 0; i < data.listIdHeroes.Count; i++)
        {
            int id = (int) data.listIdHeroes[i];
            // Heroes already owned turn into 30 cards of that hero; missing heroes are added at
            // their card's starting rarity.
            if (userData.IsThisHeroUnlocked(id))
            {
                int idCard = DataController.Instance.IdHeroToIdCard(id);
                userData.AddQuantityItem(idCard, 30);
            }
            else
            {
                Rarity rarity = DataController.Instance.shopdataController.listDataCards[DataConfig.HASH_ID_HEORES[id]].theStartRarity;
                userData.AddNewTroopRarity(rarity, true);
                userData.AddNewHero(new HeroesInventory(id, (int) rarity));
            }
        }
        // Picks another unbought pack before hiding, so the stored Index moves off the pack just
        // bought unless no unbought pack remains.
        SwapPack(1);
        gameObject.SetActive(false);
    }
    public void OnToggleTodayChange(bool isOn)
    {
        // Stores 1 when the toggle is on; AllowShowToday treats 0, including a missing key, as
        // allowed.
        PlayerPrefs.SetInt("SpecialShowToday",!isOn ? 0 :1);
    }

    public static bool AllowShowToday()
    {
        return PlayerPrefs.GetInt("SpecialShowToday") == 0;
    }
}
