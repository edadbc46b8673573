/*
 * Shows one user quantity, chosen by typeData, on the Text of the same GameObject, tweening to the
 * new number with a numeral scramble. It refreshes on enable and whenever
 * ProfileUserController.UpdateData fires for its id.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIShowBaseData : MonoBehaviour
{
    private Text TextShow;

    public BaseDataUserID typeData;
    private bool isInited = false;
    // Use this for initialization
    void Start ()
    {
        TextShow = GetComponent<Text>();
        ShowUI();
        isInited = true;
    }
    private void OnEnable()
    {
       ProfileUserController.UpdateData += ShowUI;
        // Before Start has run, the display is skipped here, because Start draws it once the Text
        // is cached.
        if (!isInited) return;

        ShowUI();
    }

    private void OnDisable() {
           ProfileUserController.UpdateData -= ShowUI;
        }

    private void ShowUI(int id = -1)
    {
        // An id of -1 means refresh regardless of type. Any other id refreshes only when it equals
        // typeData.
        if (id != -1 && id != (int) typeData) return;
        if (TextShow == null) TextShow = GetComponent<Text>();
        TextShow.DOText(DataController.Instance.userController.GetQuantityItem((int)typeData).ToString(), 1f,
            scrambleMode: ScrambleMode.Numerals);
    }

    public void ChangeTypeShow(BaseDataUserID newType)
    {
        typeData = newType;
        ShowUI();
    }
}
