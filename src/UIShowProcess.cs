/*
 * Shows a progress ratio as an Image fill and as a whole-number percent text, both tweened over
 * one second. The ratio is a user quantity divided by a threshold from a shop exchange board. It
 * is recomputed on enable and when ProfileUserController.UpdateData fires for _typeShow or with
 * -1.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIShowProcess : MonoBehaviour
{
    public BaseDataUserID _typeShow;
    private Image _img;
    private Text textPercentShow;
    private bool isInited = false;

    void Start()
    {
        _img = GetComponent<Image>();
        textPercentShow = GetComponent<Text>();
        ShowUI(-1);
        isInited = true;
    }

    private void OnEnable()
    {
        ProfileUserController.UpdateData += ShowUI;

        if (!isInited) return;
        ShowUI(-1);
    }

    private void OnDisable()
    {
        ProfileUserController.UpdateData -= ShowUI;
    }

    private void ShowUI(int id)
    {
        if (id != -1 && id != (int) _typeShow) return;
        // Types other than player exp and purchase gem keep current at 0 and max at 1, so they
        // show 0.
        int current = 0;
        int level = 0;
        int max = 1;
        DataController db = DataController.Instance;
        switch (_typeShow)
        {
            case BaseDataUserID.ID_USER_DATA_PLAYER_EXP:
                current = db.userController.GetQuantityItem((int) _typeShow);
                level = db.userController.GetQuantityItem((int) BaseDataUserID.ID_USER_DATA_LEVEL);
                // The exp threshold is entry [level] of exchange board 3.
                max = db.shopdataController.listDataExchange[3].exchangeBoard[level];
                break;
            case BaseDataUserID.ID_USER_DATA_PURCHASE_GEM:
                current = db.userController.GetQuantityItem((int) _typeShow);
                level = db.userController.GetQuantityItem((int) BaseDataUserID.ID_USER_DATA_VIP_LEVEL);
                // Uses the board entry at level + 1, the threshold for the level above the current VIP
                // level.
                max = db.shopdataController.listDataExchange[2].exchangeBoard[level+1];

                break;
        }

        // Cast to float before dividing. For example, current 50 and max 200 give 0.25: a quarter
        // fill and the text 25. The int cast truncates the percent.
        float percent = (float) current / max;
        // Either component may be absent. Only the ones found on this GameObject are updated.
        if (_img != null)
        {
            _img.DOFillAmount(percent, 1f);
        }

        if (textPercentShow != null)
        {
            textPercentShow.DOText(((int) (percent * 100)).ToString(), 1f, scrambleMode: ScrambleMode.Numerals);
        }
    }
}
