/*
 * One star in RatePopUp; clicking it reports its index to the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarRateButton : MonoBehaviour {
    [SerializeField] private GameObject starObject;
    [SerializeField] private int index;
    private RatePopUp rateController;

    private Button btnClicker;

    /// <summary>
    /// Replaces the serialized index with the list position; each call adds another click listener.
    /// </summary>
    public void Init(int index, RatePopUp rateController) {
        this.index = index;
        this.rateController = rateController;
        btnClicker = GetComponent<Button>();
        btnClicker.onClick.AddListener(OnClickThis);
    }
    public void SetEnableStar(bool isEnable) {
        starObject.SetActive(isEnable);
    }

    private void OnClickThis() {        
        rateController.ChooseStar(index);
    }
}
