/*
 * Displays one day's reward tile. SetBaseData shows either the base-data image with a plain amount
 * or the card avatar with an x-prefixed amount. SetState compares the tile's stored index with the
 * current day: past days turn grey, the current day turns grey and animates, and future days hide
 * the marker. SetBaseData must run first, because that comparison and the active-text checks
 * depend on what it set.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class BeginDayElement : MonoBehaviour
{
    [SerializeField] Text txtDayName;
    [SerializeField] Text txtAmountBaseBonus;
    [SerializeField] Text txtAmountCardBonus;
    [SerializeField] Image imgAvatar;
    [SerializeField] Image imgBaseData;
    [SerializeField] GameObject getObj;
    [SerializeField] Material grayMate;
    int index;

    public void SetBaseData(int index, Sprite sprAvatar, int amount,TypeReward rewardType)
    {
        this.index = index;
        switch (rewardType)
        {
            case TypeReward.BASE_DATA:
                imgBaseData.sprite = sprAvatar;
                imgBaseData.SetNativeSize();
                txtAmountBaseBonus.text = amount.ToString();
                break;
            case TypeReward.CARD:

                imgAvatar.sprite = sprAvatar;
                txtAmountCardBonus.text = string.Format("x{0}", amount);
                break;
        }

        // Only BASE_DATA shows the base widgets; every other type, including CARD, shows the card
        // widgets.
        bool isShowBase = rewardType == TypeReward.BASE_DATA ? true : false;
        imgBaseData.gameObject.SetActive(isShowBase);
        txtAmountBaseBonus.gameObject.SetActive(isShowBase);
        imgAvatar.gameObject.SetActive(!isShowBase);
        txtAmountCardBonus.gameObject.SetActive(!isShowBase);

        // The label counts from one, so index 0 is shown as day 1.
        txtDayName.text = string.Format("第{0}天", index + 1);
    }

    /// <summary>
    /// With indexer 2, tiles 0 and 1 turn grey, tile 2 gets the pulse and the text scramble, and
    /// tiles 3 and up hide getObj.
    /// </summary>
    public void SetState(int indexer)
    {
        if (this.index < indexer)
        {
            DoChoosed();
        }
        else if (this.index == indexer)
        {
            DoChoosing();
        }
        else
        {
            getObj.SetActive(false);
        }
    }

   void DoChoosing()
    {

        imgBaseData.material = grayMate;
        imgAvatar.material = grayMate;

        // A loop count of -1 with Yoyo scales from 1 to 1.2 and back without end.
        getObj.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.5f).SetLoops(-1, LoopType.Yoyo);

        // Only the amount text that SetBaseData left active is cleared and then retyped over 2
        // seconds with scrambled characters.
        if (txtAmountBaseBonus.gameObject.activeInHierarchy)
        {
            string strTextBonus = txtAmountBaseBonus.text;
            txtAmountBaseBonus.text = string.Empty;
            txtAmountBaseBonus.DOText(strTextBonus, 2, false, ScrambleMode.All);
        }

        if (txtAmountCardBonus.gameObject.activeInHierarchy)
        {
            string strTextCard = txtAmountCardBonus.text;
            txtAmountCardBonus.text = string.Empty;
            txtAmountCardBonus.DOText(strTextCard, 2, false, ScrambleMode.All);
        }
           
    }

    void DoChoosed()
    {
        imgBaseData.material = grayMate;
        imgAvatar.material = grayMate;
    }
}
