/*
 * Presents chests and their rewards. CreateAChest spawns one chest element per data entry.
 * ShowChestReward runs a coroutine that switches the Spine chest skeleton to the chest type, plays
 * the idle and opening animations, fills pooled reward tiles from the reward list and finally
 * shows the button panel. Ten reward tiles are created in Awake and reused for every open, and
 * each tile runs its own fly-in from ChestPosition once it is filled.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class OpenChestView : MonoBehaviour
{
    [SerializeField] ChestElement chestObject;
    [SerializeField] Transform transChestParent;
    [SerializeField] GameObject allButtonPanel;
    [SerializeField] GameObject gameObjRewardPanel;
    [SerializeField] Transform transRewardParent;
    [SerializeField] RewardChestElement rewardChestElement;
 

    public SkeletonGraphic chestAnimation;
    public SkeletonDataAsset commonSkeletonData;
    public SkeletonDataAsset mysterySkeletonData;

    const string idle1 = "idle";
    const string idle2 = "idle2";
    const string openChest = "action";

    /// <summary>
    /// World position the reward tiles jump out from; RewardChestElement reads it through
    /// ChestPosition.
    /// </summary>
    [SerializeField]Transform chestPosition;
 
    public Vector3 ChestPosition
    {
        get
        {
            return chestPosition.position;
        }
    }
    private List<RewardChestElement> listReward = new List<RewardChestElement>();

    private void Awake()
    {
        // Ten tiles cover a ten-chest open; tiles beyond the reward count stay hidden after
        // HideAllReward.
        for (int i = 0; i < 10; i++)
        {
            RewardChestElement element = Instantiate(rewardChestElement);
            element.transform.SetParent(transRewardParent, false);
            element.gameObject.SetActive(false);
            listReward.Add(element);
        }
    }

    public void CreateAChest(ChestData data)
    {
        ChestElement chest = Instantiate(chestObject);
        Sprite avatar = DataController.Instance.dataResource.listImageChest[(int)data.chestType];
        chest.SetData(data, avatar);
        chest.transform.SetParent(transChestParent, false);
    }

    public void ShowChestReward(typeOfChest chestType , List<ChestItemData> listData)
    {
        StartCoroutine(IShowChestAnimation(chestType,listData));
    }

    IEnumerator IShowChestAnimation(typeOfChest chestType, List<ChestItemData> listData)
    {
        // Only common and mystery chests set a skeleton; other types keep whichever skeleton was
        // assigned last.
        if (chestType == typeOfChest.COMMON_CHEST)
        {
            chestAnimation.skeletonDataAsset = commonSkeletonData;
        }
        else if(chestType == typeOfChest.MYSTERY_CHEST)
        {
            chestAnimation.skeletonDataAsset = mysterySkeletonData;
        }

        // Initialize(true) rebuilds the skeleton so the newly assigned data asset is in use before
        // any animations are queued.
        chestAnimation.Initialize(true);
        gameObjRewardPanel.SetActive(true);
        HideAllReward();
        HideAllButton();

        // idle loops for about one second. SetAnimation then replaces it with the one-shot open
        // animation, and idle2 loops after that.
        chestAnimation.AnimationState.AddAnimation(0, idle1, true, 0);

        yield return Yielders.Get(1f);

        chestAnimation.AnimationState.SetAnimation(0, openChest, false);
        chestAnimation.AnimationState.AddAnimation(0, idle2, true, 0);

        // avatar is declared outside the loop, so a type other than card piece or equipment reuses
        // the previous entry's sprite.
        Sprite avatar = null;
        for (int i = 0; i < listData.Count; i++)
        {
            ChestItemData data = listData[i];
            switch (data.typeItem)
            {
                case DataItemType.CARD_PIECE:
                    avatar = DataController.Instance.GetAvatarHeroesByIDCards(data.id);
                    break;
                case DataItemType.EQUIPMENT:
                    avatar = DataController.Instance.GetItemAvatar(data.id);
                    break;
            }
            // Tile i shows reward i; SetData activates the tile and starts its own animation.
            listReward[i].SetData(data.typeItem, avatar, data.quantity);
        }

        // The buttons appear one second after the tiles start, and each tile's animation takes
        // about 0.8 seconds.
        yield return Yielders.Get(1f);

        ShowAllButton();
    }

    void HideAllButton()
    {
        allButtonPanel.SetActive(false);
    }

    void ShowAllButton()
    {
        allButtonPanel.SetActive(true);
    }

    void HideAllReward()
    {
        for (int i = 0; i < listReward.Count; i++)
        {
            listReward[i].gameObject.SetActive(false);
        }
    }
}
