/*
 * Clicking the Button on the same GameObject opens ExchangeManager's exchange view for the unit
 * set in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowExchange : MonoBehaviour {

    [SerializeField] UnitExchange _exchangeUnit;

    // Use this for initialization
    void Awake () {

        GetComponent<Button>().onClick.AddListener(showExchange);
	}

    private void showExchange()
    {
        ExchangeManager.instance.ShowExchange(_exchangeUnit);
    }
}
