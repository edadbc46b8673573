/*
 * Event hub for the build-up screens. Awake stores the component in the static instance, listeners
 * attach with += to the public delegate fields, and senders call the matching On* method. Each On*
 * method checks its delegate for null before invoking it, so raising an event with no listeners
 * does nothing. A multicast delegate runs its listeners in the order they were added. If one
 * listener throws, the later ones do not run and the exception reaches the sender.
 */
using UnityEngine;

public class EventBuildUpManager :MonoBehaviour{
    /// <summary>
    /// Set by the most recent Awake. Readers such as zone buttons and MainDeckMenuController need
    /// this component to have woken first.
    /// </summary>
    public static EventBuildUpManager instance;

    /// <summary>
    /// Single-int signature used for page numbers, deck and zone indices, tower ids and fusion item
    /// ids.
    /// </summary>
    public delegate void MethodWithOneIntParameter(int value);
    public MethodWithOneIntParameter delegateChangePage;
    public MethodWithOneIntParameter delegateChangeDeck;
    public MethodWithOneIntParameter delegateChooseZone;
    public MethodWithOneIntParameter delegateMoveToPage;
    public MethodWithOneIntParameter delegateUpgradeTower;
    public MethodWithOneIntParameter delegateClickFusionElementItem;
    
    /// <summary>
    /// No-argument signature for plain clicks, save and apply.
    /// </summary>
    public delegate void OnClickSimpleButton();
    public OnClickSimpleButton delegateClickUpgradeAndFindButton;
    public OnClickSimpleButton delegateClickPowerUp;
    public OnClickSimpleButton delegateClickEquipBtn;
    public OnClickSimpleButton delegateSave;
    public OnClickSimpleButton delegateApply;
    public OnClickSimpleButton delegateClickedSkillUpgrade;
    /// <summary>
    /// Two-int signature. Only the upgrade-power event passes a level and a cost; the rarity,
    /// item-tree and skill-element events reuse it for other pairs, filled by position.
    /// </summary>
    public delegate void UpgradePower(int levelUpgrade,int cost);
    public UpgradePower delegateUpgradePower;
    public UpgradePower delegateOnHeroLevelChange;
    public UpgradePower delegateOnChangeRarity;
    public UpgradePower delegateClickItemTree;
    public UpgradePower delegateClickSkillUpgradeElement;

    /// <summary>
    /// Carries a ShopDataItem to fusion listeners.
    /// </summary>
    public delegate void FusionItem(ShopDataItem data);
    public FusionItem delegateFusionItem;

    /// <summary>
    /// Passes a hero index together with a full and a mini outer frame sprite.
    /// </summary>
    public delegate void ChangeOutterRarity(int index,Sprite outterSprite,Sprite miniSpr);
    public ChangeOutterRarity delegateChangeOutter;

    private void Awake()
    {
        instance = this;
    }

    public void OnClickDoFusion(ShopDataItem data)
    {
        if (delegateFusionItem !=null)
        {
            delegateFusionItem(data);
        }
    }

    public void OnPageChange(int pageNo)
    {
        if (delegateChangePage != null)
        {
            delegateChangePage(pageNo);
        }
    }

    public void OnDeckChange(int index)
    {
        if (delegateChangeDeck!=null)
        {
            delegateChangeDeck(index);
        }
    }

    public void OnClickPowerUpButton()
    {
        if (delegateClickPowerUp != null)
        {
            delegateClickPowerUp();
        }
    }

    public void OnClickUpgradeAndFind()
    {
        if (delegateClickUpgradeAndFindButton!= null)
        {
            delegateClickUpgradeAndFindButton();
        }
    }

    public void OnClickEquipButton()
    {
        if (delegateClickEquipBtn != null)
        {
            delegateClickEquipBtn();
        }
    }

    public void OnClickButtonUpgrade(int currentlv,int cost)
    {
        if (delegateUpgradePower != null)
        {
            delegateUpgradePower(currentlv, cost);
        }
    }

    public void OnSave()
    {
        if (delegateSave !=null)
        {
            delegateSave();
        }
    }
    /// <summary>
    /// Raises delegateChangeOutter. Listeners receive idHero in the index slot.
    /// </summary>
    public void OnChangeLevelRarity(int idHero,Sprite newOutter,Sprite miniOutter)
    {
        if (delegateChangeOutter!=null)
        {
            delegateChangeOutter(idHero,newOutter,miniOutter);
        }
    }

    public void OnClickApply()
    {
        if (delegateApply!=null)
        {
            delegateApply();
        }
    }

    /// <summary>
    /// idHero fills the levelUpgrade slot and newRarity fills the cost slot.
    /// </summary>
    public void OnChangeRarity(int idHero,int newRarity)
    {
        if (delegateOnChangeRarity != null)
        {
            delegateOnChangeRarity(idHero,newRarity);
        }
    }

    public void OnChooseZone(int index)
    {
        if (delegateChooseZone!=null)
        {
            delegateChooseZone(index);
        }
    }

    public void OnPageMove(int pageNo)
    {
        if (delegateMoveToPage!=null)
        {
            delegateMoveToPage(pageNo);
        }
    }

    public void OnUpgradeTower(int towerID)
    {
        if (delegateUpgradeTower != null)
        {
            delegateUpgradeTower(towerID);
        }
    }

    public void OnClickFusionElementItem(int idItem)
    {
        if (delegateClickFusionElementItem !=null)
        {
            delegateClickFusionElementItem(idItem);
        }
    }

    /// <summary>
    /// Forwards idItem and index, in that order, as the two ints of delegateClickItemTree.
    /// </summary>
    public void OnCickItemTree(int idItem,int index)
    {
        if (delegateClickItemTree != null)
        {
            delegateClickItemTree(idItem, index);
        }
    }

    public void OnClickSkillUpgrade()
    {
        if (delegateClickedSkillUpgrade !=null)
        {
            delegateClickedSkillUpgrade();
        }
    }

    public void OnClickSkillUpgradeElement(int index,int price)
    {
        if (delegateClickSkillUpgradeElement != null)
        {
            delegateClickSkillUpgradeElement(index, price);
        }
    }
}
