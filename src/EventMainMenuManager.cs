/*
 * Relays main-menu UI events from the views to whichever controllers have subscribed. Each public
 * method checks its matching delegate field for null and then invokes it, so raising an event with
 * no subscriber does nothing. Views call in through the static instance, and controllers such as
 * LevelSelectController attach handlers with += on the same instance. Awake sets that instance, so
 * it must run before any other script subscribes or raises an event.
 */
using UnityEngine;
public class EventMainMenuManager : MonoBehaviour
{

    /// <summary>
    /// Four shared delegate signatures are used by all the event fields below: one int, none, one
    /// bool, and the four-value purchase call.
    /// </summary>
    public delegate void DelegateWithOneInt(int parameter);
    public delegate void DelegateWithNoParameter();
    public delegate void DelegateWithOneBool(bool isBool);
    /// <summary>
    /// OnClickBuyItem passes these four values through unchanged and in the same order.
    /// </summary>
    public delegate void DelegateBuyItem(CoinOrGem unitSell, int amount, int idItem, int index);


    /// <summary>
    /// Awake assigns this field, and a later Awake on another copy overwrites it. Until then it is
    /// null, so EventMainMenuManager.instance.X from another script throws NullReferenceException.
    /// </summary>
    public static EventMainMenuManager instance;

    /// <summary>
    /// The int is whatever the caller passes. LevelSelectController treats delegateClickedLevel's
    /// value as a LevelCampaign id, delegateClickedChapter's as a chapter id and
    /// delegateClickChangeDeck's as a deck index.
    /// </summary>
    public DelegateWithOneInt delegateClickedChapter;
    public DelegateWithOneInt delegateClickedLevel;
    public DelegateWithOneInt delegateClickedCollectDaily;
    public DelegateWithOneInt delegateSetCurrentIdLevel;
    public DelegateWithOneInt delegateCheckRefreshChest;
    public DelegateWithOneInt delegateCompleteDailyQuest;
    public DelegateWithOneInt delegateOnDailyElementClickWatchVideo;
    public DelegateWithOneInt delegateCompleteProcessQuest;
    public DelegateWithOneInt delegateClickChangeDeck;
    public DelegateWithOneInt delegateClickChangeSkill;
    public DelegateWithOneInt delegateStarterPackChangeToggle;



    /// <summary>
    /// This signature is used only by OnOpenChest and carries both a time value and the chest type.
    /// </summary>
    public delegate void delegateOpenChest(int time, typeOfChest chestType);
    public delegateOpenChest delegateOnOpenChest;

    /// <summary>
    /// Each field holds a multicast delegate, so every handler added with += runs, in the order it
    /// was added.
    /// </summary>
    public DelegateWithNoParameter delegateOnLevelSelectClickNext;
    public DelegateWithNoParameter delegateOnLevelSelectClickPrev;
    public DelegateWithNoParameter delegateOnClickedLevelCampaign;
    public DelegateWithNoParameter delegateOnClickMarket;
    public DelegateWithNoParameter delegateOnClickOpenChest;
    public DelegateWithNoParameter delegateOnClickedMarketUpdate;
    public DelegateWithNoParameter delegateOnClickedReadyBtn;
    public DelegateWithNoParameter delegateOnClickedPlayBtn;
    public DelegateWithNoParameter delegateOnUpdateChestButton;
    public DelegateWithNoParameter delegateStarterPackNext;
    public DelegateWithNoParameter delegateStarterPackPrev;
    public DelegateWithNoParameter delegateStarterBuy;
    public DelegateWithNoParameter delegateOnClickGoToStarterPack;
    public DelegateWithNoParameter delegateOnClickGoToDailyQuest;
    public DelegateWithNoParameter delegateOnClickGoToProcessQuest;
    public DelegateWithNoParameter delegateOnClickRaidButton;

    /// <summary>
    /// The value passed is the toggle's new state. LevelSelectController's handlers return on
    /// false, so only a toggle being turned on changes the difficulty.
    /// </summary>
    public DelegateWithOneBool delegateOnClickToggleNormal;
    public DelegateWithOneBool delegateOnClickToggleElite;

    /// <summary>
    /// Raised by OnClickBuyItem.
    /// </summary>
    public DelegateBuyItem delegateBuyItem;

    /// <summary>
    /// No other setup happens here. Delegate fields start as null, which is why every raise method
    /// checks before invoking.
    /// </summary>
    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Raised both by the raid view's "raid again" button and by any other caller. Each raid
    /// charges stamina in the subscriber, so every call counts as a separate raid.
    /// </summary>
    public void OnClickRaidButton()
    {
        if (delegateOnClickRaidButton != null)
        {
            delegateOnClickRaidButton();
        }
    }

    /// <summary>
    /// Passes a chapter id, not a list index. The subscriber searches its chapter list for a
    /// matching idChaper.
    /// </summary>
    public void OnClickedChapter(int id)
    {
        if (delegateClickedChapter != null)
        {
            delegateClickedChapter(id);
        }
    }

    /// <summary>
    /// Passes the level id that LevelElement received in SetData.
    /// </summary>
    public void OnClickedLevel(int id)
    {
        if (delegateClickedLevel != null)
        {
            delegateClickedLevel(id);
        }
    }

    /// <summary>
    /// Forwards the time and chest type unchanged to delegateOnOpenChest.
    /// </summary>
    public void OnOpenChest(int time, typeOfChest typeChest)
    {
        if (delegateOnOpenChest != null)
        {
            delegateOnOpenChest(time, typeChest);
        }
    }

    /// <summary>
    /// LevelReadyView passes the position of the deck button that was clicked, and the subscriber
    /// stores it as the user's current group.
    /// </summary>
    public void OnChangeDeck(int index)
    {
        if(delegateClickChangeDeck != null)
        {
            delegateClickChangeDeck(index);
        }
    }

    /// <summary>
    /// The subscriber stores the index as the chosen skill and highlights that skill button.
    /// </summary>
    public void OnChangeSkill(int index)
    {
        if (delegateClickChangeSkill != null)
        {
            delegateClickChangeSkill(index);
        }
    }

    public void OnLevelSelectClickNext()
    {
        if (delegateOnLevelSelectClickNext != null)
        {
            delegateOnLevelSelectClickNext();
        }
    }


    public void OnStarterPackNext()
    {
        if(delegateStarterPackNext != null)
        {
            delegateStarterPackNext();
        }
    }

    /// <summary>
    /// These three quest events each pass an index chosen by the caller, and this class gives it no
    /// meaning of its own.
    /// </summary>
    public void OnClickCompleteDailyQuest(int index)
    {
        if (delegateCompleteDailyQuest != null)
        {
            delegateCompleteDailyQuest(index);
        }
    }

    public void OnClickWatchVideoFromDailyElement(int index)
    {
        if(delegateOnDailyElementClickWatchVideo != null)
        {
            delegateOnDailyElementClickWatchVideo(index);
        }
    }

    public void OnClickProcessDailyQuest(int index)
    {
        if (delegateCompleteProcessQuest != null)
        {
            delegateCompleteProcessQuest(index);
        }
    }

    public void OnStarterPackBuy()
    {
        if(delegateStarterBuy != null)
        {
            delegateStarterBuy();
        }
    }

    public void OnStarterPackPrev()
    {
        if(delegateStarterPackPrev != null)
        {
            delegateStarterPackPrev();
        }
    }

    public void OnLevelSelectClickPrev()
    {
        if (delegateOnLevelSelectClickPrev != null)
        {
            delegateOnLevelSelectClickPrev();
        }
    }

    /// <summary>
    /// Forwards indexDay to delegateClickedCollectDaily.
    /// </summary>
    public void OnClickedDailyButton(int indexDay)
    {
        if (delegateClickedCollectDaily != null)
        {
            delegateClickedCollectDaily(indexDay);
        }
    }


    public void OnClickLevelCampaign()
    {
        if (delegateOnClickedLevelCampaign != null)
        {
            delegateOnClickedLevelCampaign();
        }
    }

    public void OnClickMarket()
    {
        if(delegateOnClickMarket != null)
        {
            delegateOnClickMarket();
        }
    }

    public void OnClickOpenChest()
    {
        if(delegateOnClickOpenChest != null)
        {
            delegateOnClickOpenChest();
        }
    }

    public void OnClickGoToStarterPack()
    {
        if(delegateOnClickGoToStarterPack != null)
        {
            delegateOnClickGoToStarterPack();
        }
    }

    public void OnClickGoToDailyQuest()
    {
        if (delegateOnClickGoToDailyQuest != null)
        {
            delegateOnClickGoToDailyQuest();
        }
    }

    public void OnClickGoToProcessQuest()
    {
        if(delegateOnClickGoToProcessQuest != null)
        {
            delegateOnClickGoToProcessQuest();
        }
    }

    public void OnClickMarketUpdate()
    {
        if (delegateOnClickedMarketUpdate != null)
        {
            delegateOnClickedMarketUpdate();
        }
    }

    /// <summary>
    /// The null check means a purchase click with no subscriber is silently dropped rather than
    /// raising an error.
    /// </summary>
    public void OnClickBuyItem(CoinOrGem unitSell, int amount, int idItem, int index)
    {
        if(delegateBuyItem != null)
        {
            delegateBuyItem(unitSell, amount, idItem, index);
        }
    }

    public void OnClickReadyBtn()
    {
        if (delegateOnClickedReadyBtn != null)
        {
            delegateOnClickedReadyBtn();
        }
    }

    /// <summary>
    /// LevelReadyView's start button raises this. The subscriber either asks to exchange stamina or
    /// deducts stamina and loads the gameplay scene.
    /// </summary>
    public void OnClickPlayBtn()
    {
        if (delegateOnClickedPlayBtn != null)
        {
            delegateOnClickedPlayBtn();
        }
    }

    /// <summary>
    /// This is not a click. It raises delegateSetCurrentIdLevel, and LevelSelectController stores
    /// that id as the level to launch when Play is pressed.
    /// </summary>
    public void SetCurrentIdLevel(int id)
    {
        if (delegateSetCurrentIdLevel != null)
        {
            delegateSetCurrentIdLevel(id);
        }
    }

    public void UpdateChestButton()
    {
        if (delegateOnUpdateChestButton != null)
        {
            delegateOnUpdateChestButton();
        }
    }

    /// <summary>
    /// Raises delegateCheckRefreshChest with the chest index.
    /// </summary>
    public void UpdateChestCountDown(int indexChest)
    {
        if (delegateCheckRefreshChest != null)
        {
            delegateCheckRefreshChest(indexChest);
        }
    }

    /// <summary>
    /// Forwards the toggle state as is, so a toggle group that turns one toggle off and another on
    /// produces two calls.
    /// </summary>
    public void ClickedToggleNormal(bool isNormal)
    {
        if(delegateOnClickToggleNormal != null)
        {
            delegateOnClickToggleNormal(isNormal);
        }
    }

    public void ClickedToggleElite(bool isElite)
    {
        if (delegateOnClickToggleElite != null)
        {
            delegateOnClickToggleElite(isElite);
        }
    }

    public void ClickedStarterPackToggle(int index)
    {
        if(delegateStarterPackChangeToggle != null)
        {
            delegateStarterPackChangeToggle(index);
        }
    }
}
