/*
 * Drives one chest card in the main menu. SetData copies a ChestData's prices, type and regen
 * interval, picks the key and currency sprites, starts a per-chest CounterRegen and refreshes the
 * buttons. That counter calls ShowTimeCD to draw the countdown and GiveReward to grant a free key,
 * with non-mystery chests capped at five free keys. Button labels follow the player's key count.
 * Depending on chest type, a click either opens chests through EventMainMenuManager or plays a
 * video ad. Manager events redraw the buttons or reset this chest's countdown.
 */
using UnityEngine.UI;
using UnityEngine;
using System;
public class ChestElement : MonoBehaviour
{
    [SerializeField] private Text txtNameChest;
    [SerializeField] private Image imgChest;
    private int idChest;

    [SerializeField] private Button btnUpper;
    [SerializeField] private Text txtButtonUpper;
    [SerializeField] private Image imgUnitUpper;

    [SerializeField] private Button btnDowner;
    [SerializeField] private Text txtButtonLower;
    [SerializeField] private Image imgUnitLower;

    [SerializeField] private Image imgKey;
    [SerializeField] private UIShowBaseData keyShowAmount;
    [SerializeField] private Text txtWarranty;

    [SerializeField] private Text txtTimeCounter;
    private CounterRegen counterRegen;
    private TimeSpan spanTimeCounter;

    private typeOfChest chestType;

    /// <summary>
    /// These defaults last only until SetData replaces them with the asset's costs.
    /// </summary>
    int priceOne = 1;
    string open1Text = "{0}";
    int priceTen = 10;
    /// <summary>
    /// Rich-text template for the ten-open button, where {0} receives a price or a label.
    /// </summary>
    string open10Text = "<size=20> <color=white> <i> 开启x10 </i> </color> </size>\n{0}";

    private void Awake()
    {
        btnUpper.onClick.AddListener(OnClickOpenChestOne);
        btnDowner.onClick.AddListener(OnClickOpenChestTen);
        // Subscribed in Awake and removed in OnDestroy, so destroyed cards leave the manager.
        EventMainMenuManager.instance.delegateOnUpdateChestButton += UpdateButton;
        EventMainMenuManager.instance.delegateCheckRefreshChest += ResetCountDown;
    }

    private void OnDestroy()
    {
        EventMainMenuManager.instance.delegateOnUpdateChestButton -= UpdateButton;
        EventMainMenuManager.instance.delegateCheckRefreshChest -= ResetCountDown;
    }

    public void SetData(ChestData dataChest, Sprite sprChest)
    {
        txtNameChest.text = dataChest.nameOfChest;
        idChest = dataChest.idChest;
        imgChest.sprite = sprChest;
        imgChest.SetNativeSize();
        priceOne = dataChest.costPerOne;
        priceTen = dataChest.costPerTen;
        chestType = dataChest.chestType;
        txtWarranty.gameObject.SetActive(dataChest.isShowWarranty);

        // Regen interval built from the asset's hour, minute and second fields. For example, 0, 30
        // and 0 give a 30-minute counter.
        spanTimeCounter = new TimeSpan(dataChest.hourRegen, dataChest.minuteRegen, dataChest.secondRegen);

        // Chest types other than gold and mystery leave the key display and the unit sprites
        // unchanged.
        switch (chestType)
        {
            case typeOfChest.GOLD_CHEST:
                keyShowAmount.ChangeTypeShow(BaseDataUserID.ID_COMMON_KEY);
                imgKey.sprite = DataController.Instance.dataResource.listSpriteBaseData[3];
                Sprite textSpriteGold = DataController.Instance.dataResource.listSpriteBaseData[0];
                imgUnitLower.sprite = textSpriteGold;
                imgUnitUpper.sprite = textSpriteGold;
                break;
            case typeOfChest.MYSTERY_CHEST:
                keyShowAmount.ChangeTypeShow(BaseDataUserID.ID_MYSTERY_KEY);
                imgKey.sprite = DataController.Instance.dataResource.listSpriteBaseData[4];
                Sprite textSpriteGem = DataController.Instance.dataResource.listSpriteBaseData[1];
                imgUnitLower.sprite = textSpriteGem;
                imgUnitUpper.sprite = textSpriteGem;
                break;
        }

        // The save name embeds idChest, so each chest id gets its own counter name. GiveReward is
        // the callback handed to the counter.
        counterRegen = CounterRegen.CreateACounter($"OpenChestCounterSave{idChest}", spanTimeCounter, GiveReward, null);
        counterRegen.CreateShowTime(ShowTimeCD);
        UpdateButton();
    }

    /// <summary>
    /// Every card receives the manager's refresh event. Only the card whose chestType, cast to int,
    /// equals indexChest resets its counter. That counter must already exist, which requires
    /// SetData to have run.
    /// </summary>
    private void ResetCountDown(int indexChest)
    {
        if ((int)chestType != indexChest)
        {
            return;
        }

        counterRegen.ResetTimeSpan();
    }

    /// <summary>
    /// Countdown text appears only for a non-mystery chest with no keys left, free keys still
    /// allowed and time remaining; every other case clears it. For example, 1 h 5 min 9 s left
    /// shows as 01:05:09 before the suffix.
    /// </summary>
    private void ShowTimeCD(TimeSpan span)
    {
        int keys = DataController.Instance.userController.GetKey(chestType);
        if(span.TotalSeconds < 0 || keys > 0)
        {
            txtTimeCounter.text = "";
            return;
        }
        if (!IsAllowFree())
        {
            txtTimeCounter.text = "";
            return;
        }
        if (chestType == typeOfChest.MYSTERY_CHEST)
        {
            txtTimeCounter.text = "";
            return;
        }
        txtTimeCounter.text = string.Format("{0:00}:{1:00}:{2:00}后免费", span.Hours, span.Minutes, span.Seconds);
    }

    /// <summary>
    /// Does nothing once free keys are no longer allowed. Otherwise it records one more free key,
    /// adds a key for this chest type and redraws the buttons.
    /// </summary>
    private void GiveReward(int amount)
    {
        if (!IsAllowFree())
        {
            return;
        }
        // ID_USER_DATA_FREE_NORMAL_CHEST_COUNTER counts free keys given; IsAllowFree stops at 5 for non-mystery chests.
        DataController.Instance.userController.AddQuantityItem((int)BaseDataUserID.ID_USER_DATA_FREE_NORMAL_CHEST_COUNTER, 1);
        DataController.Instance.userController.AddKeyFromChest(chestType);
        UpdateButton();
    }

    /// <summary>
    /// Mystery chests have no cap. Other types stop once the shared free-key counter reaches 5, so
    /// a counter of 4 still allows one more.
    /// </summary>
    private bool IsAllowFree()
    {
        if(chestType == typeOfChest.MYSTERY_CHEST)
        {
            return true;
        }
        return DataController.Instance.userController.GetQuantityItem((int)BaseDataUserID.ID_USER_DATA_FREE_NORMAL_CHEST_COUNTER) < 5;
    }

    /// <summary>
    /// The key count picks one of three states. With no keys, both prices show with their unit
    /// icons. With 1 to 9 keys, the single open is free but the ten-open keeps its price. With 10
    /// or more, both opens are free and both icons are hidden. In the first two states, the mystery
    /// chest's single open and the gold chest's ten-open show a video label instead.
    /// </summary>
    private void UpdateButton()
    {
        int key =  DataController.Instance.userController.GetKey(chestType);
        Debug.Log($"{chestType.ToString()}{key}当前的数字");
        if (key == 0)
        {
            txtButtonUpper.text = string.Format(open1Text, priceOne);
            txtButtonLower.text = string.Format(open10Text, priceTen);
            if (chestType == typeOfChest.MYSTERY_CHEST)
            {
                txtButtonUpper.text = string.Format(open1Text, "看视频免费");
            }
            else if(chestType == typeOfChest.GOLD_CHEST)
            {
                txtButtonLower.text = string.Format(open10Text, "看视频免费");
            }
            imgUnitUpper.gameObject.SetActive(true);
            imgUnitLower.gameObject.SetActive(true);
        }
        else if(key < 10)
        {
            txtButtonUpper.text = string.Format(open1Text, "免费");
            txtButtonLower.text = string.Format(open10Text, priceTen);
            if (chestType == typeOfChest.MYSTERY_CHEST)
            {
                txtButtonUpper.text = string.Format(open1Text, "看视频免费");
            }
            else if (chestType == typeOfChest.GOLD_CHEST)
            {
                txtButtonLower.text = string.Format(open10Text, "看视频免费");
            }
            imgUnitUpper.gameObject.SetActive(false);
            imgUnitLower.gameObject.SetActive(true);
        }
        else
        {
            txtButtonUpper.text = string.Format(open1Text, "免费");
            txtButtonLower.text = string.Format(open10Text, "免费");
            imgUnitUpper.gameObject.SetActive(false);
            imgUnitLower.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// A mystery chest's single open goes through a video ad rather than the manager; every other
    /// type opens one chest directly.
    /// </summary>
    void OnClickOpenChestOne()
    {
        Debug.Log($"{btnUpper.gameObject.GetComponentInChildren<Text>().text}按钮上的文字");
        if (chestType == typeOfChest.MYSTERY_CHEST)
        {
            YAdsController.ShowVideo(3, "宝石抽一次", "MYSTERY_CHEST");
            return;
        }
        EventMainMenuManager.instance.OnOpenChest(1, chestType);
    }

    /// <summary>
    /// Mirrors the single open: the gold chest's ten-open plays a video ad, and other types open
    /// ten chests through the manager.
    /// </summary>
    void OnClickOpenChestTen()
    {
        Debug.Log($"{btnDowner.gameObject.GetComponentInChildren<Text>().text}按钮上的文字");
        if(chestType == typeOfChest.GOLD_CHEST)
        {
            YAdsController.ShowVideo(3, "金币抽十次", "GOLD_CHEST");
            return;
        }
        EventMainMenuManager.instance.OnOpenChest(10, chestType);
    }    
}
