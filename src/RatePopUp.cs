/*
 * Star rating popup. Each star button reports its index, ChooseStar lights every star up to that
 * index, and submitting closes the popup.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RatePopUp : MonoBehaviour {
    [SerializeField] private Button btnSubmit;
    private int currentStar;
    [SerializeField] private string packageName;

    [SerializeField] private List<StarRateButton> listStarButton = new List<StarRateButton>();
    private void Start() {
        for (int i = 0;i< listStarButton.Count;i++) {
            listStarButton[i].Init(i, this);
        }
        // Starts at index 4, so stars 0 through 4 are lit.
        ChooseStar(4);
        btnSubmit.onClick.AddListener(OnClickSubmitBtn);
    }

    public void ChooseStar(int index) {
        for (int i = 0;i<listStarButton.Count;i++) {
            listStarButton[i].SetEnableStar(i <= index);
        }

        currentStar = index;
    }

    private void OnClickSubmitBtn() {
        PopUpManager.instance.ShowComfirm("Done", "Thank you for rating us!");
        // Only index 4 opens the store listing for packageName and saves the IsRatedFiveStar flag.
        if (currentStar == 4) {
            Application.OpenURL("market://details?id="+packageName);
            PlayerPrefs.SetInt("IsRatedFiveStar", 1);
        }
   
        gameObject.SetActive(false);
    }

    public static bool IsRatedFiveStar() {
        return PlayerPrefs.GetInt("IsRatedFiveStar") == 1;
    }

    /// <summary>
    /// Returns 0 when RateAmount was never saved.
    /// </summary>
    public static int GetAmountRate() {
        return PlayerPrefs.GetInt("RateAmount");
    }

   
}
