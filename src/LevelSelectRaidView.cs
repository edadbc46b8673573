/*
 * Shows the result of a raid. Coin and exp gains animate with a DOTween numeral scramble, a grid
 * of reward slots shows dropped cards and equipment, and a Spine animation plays. SetDataWin fills
 * the texts and slots, and ShowRaid then activates the panel. Slots are pooled in listReward, with
 * cards in the first slots and equipment after them; entries that did not drop are switched off.
 * The "raid again" button goes through EventMainMenuManager back to LevelSelectController, which
 * charges again and calls both methods.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Spine.Unity;
public class LevelSelectRaidView : MonoBehaviour
{
    List<RewardItemElement> listReward = new List<RewardItemElement>();

    [SerializeField]
    private Text txtCoinBonus;
    [SerializeField]
    private Text txtExpBonus;

    [SerializeField]
    private RewardItemElement elementReward;

    [SerializeField]
    private Transform transElementParent;

    [SerializeField]
    private GameObject raidObject;

    [SerializeField]
    private Text txtStaminaCost;

    [SerializeField]
    private Button btnRaid;

    [SerializeField]
    private SkeletonGraphic raidGraphic;

    /// <summary>
    /// The listener is added in Start, so it is attached once for this object's lifetime.
    /// </summary>
    private void Start()
    {
        btnRaid.onClick.AddListener(OnClickedRaidAgain);
    }

    void OnClickedRaidAgain()
    {
        EventMainMenuManager.instance.OnClickRaidButton();
    }

    public void ShowRaid()
    {
        raidObject.SetActive(true);

        // Plays "start" once on track 0. "idle" is queued with delay 0, so it begins looping when
        // "start" ends.
        raidGraphic.AnimationState.SetAnimation(0, "start", false);
        raidGraphic.AnimationState.AddAnimation(0, "idle", true, 0);
    }

    public void SetDataWin(RewardCampaign rewarder, List<bool> listCard, List<bool> listEquip)
    {
        // With a null reward the method returns early, so the previous texts and slots stay as
        // they were and the OnComplete below never clears GameMannager.isWillShowAnim.
        if(rewarder == null)
        {
            Debug.Log("Reward is null");
            return;
        }

        string coinBonus = string.Format("+ {0}", rewarder.quantityCoin);
        // Scrambles to the target text over one second using numerals, with rich text enabled.
        txtCoinBonus.DOText(coinBonus, 1, true, ScrambleMode.Numerals);

        string expBonus = string.Format("+ {0}", rewarder.quantityExp);
        // Clears the flag that LevelSelectController set to true just before granting the raid
        // rewards.
        txtExpBonus.DOText(expBonus, 1, true, ScrambleMode.Numerals).OnComplete(() => {
            GameMannager.isWillShowAnim = false;
        });

        // The stamina-cost label shows the same "+ N" exp string, since the controller charges
        // quantityExp as stamina.
        txtStaminaCost.text = expBonus;

        int i = 0;

        Sprite avatar = null;
        Sprite boarder = null;

        int idItem = 0;


        int amuntCards = rewarder.listCards.Count;
        int amuntEquips = rewarder.listItems.Count;

        int totalItem = amuntCards + amuntEquips;

        // Slots are only ever added, never removed; extra slots from an earlier larger reward are
        // hidden.
        if (listReward.Count < totalItem)
        {
            FillListReward(totalItem - listReward.Count);
        }
        // For example, if the pool holds 5 slots and this reward needs 3, slots 3 and 4 are
        // switched off.
        for (i = totalItem; i < listReward.Count; i++)
        {
            listReward[i].SetOff();
        }

        // listCard must hold at least amuntCards entries, one per card in the same order.
        if (amuntCards > 0)
        {
            for (i = 0; i < amuntCards; i++)
            {
                if (!listCard[i])
                {
                    listReward[i].SetOff();
                }
                else
                {
                    idItem = rewarder.listCards[i].id;

                    avatar = DataController.Instance.GetAvatarHeroesByIDCards(idItem);

                    boarder = DataController.Instance.GetBoarderItemOrCard(idItem, DataItemType.CARD_PIECE);

                    AddNewRewardItemShow(i, boarder, avatar);
                }
            }
        }
        if(amuntEquips > 0)
        {
            int index = 0;
            for (i = 0; i < amuntEquips; i++)
            {
                // Equipment slots start after the card slots. With 2 cards, equipment 0 goes in
                // slot 2.
                index = i + amuntCards;

                if (!listEquip[i])
                {
                    listReward[index].SetOff();
                }
                else
                {
                    idItem = rewarder.listItems[i].id;

                    avatar = DataController.Instance.GetItemAvatar(idItem);

                    boarder = DataController.Instance.GetBoarderItemOrCard(idItem, DataItemType.EQUIPMENT);

                    AddNewRewardItemShow(index, boarder, avatar);
                }
            }
        }
    }


    /// <summary>
    /// Each new slot is a copy of elementReward placed under transElementParent, appended at the
    /// end of listReward.
    /// </summary>
    void FillListReward(int count)
    {
        for (int i = 0; i < count; i++)
        {
            RewardItemElement element = Instantiate(elementReward);

            element.transform.SetParent(transElementParent, false);

            listReward.Add(element);
        }
    }

    /// <summary>
    /// index must already exist in listReward, which the fill step in SetDataWin ensures.
    /// </summary>
    void AddNewRewardItemShow(int index, Sprite bounder, Sprite avatar)
    {
        listReward[index].SetData(bounder, avatar);
    }
}
