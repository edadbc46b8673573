/*
 * Shows the shop badge when the saved MarketNextTimeSave time is missing or not in the future. It
 * hides the badge when a ButtonObject on the same object is clicked.
 */
using UnityEngine;

public class ShopNotice : LobbyNotification
{

    [SerializeField] GameObject objectNotice;

    private void Awake()
    {
        ButtonObject button = GetComponent<ButtonObject>();
        // The ButtonObject is optional; without one, the badge stays on once it is shown.
        if (button != null)
        {
            button.delegateOnButtonClick += OffNoti;
        }
    }

    public override bool IsAllowNotice()
    {

        if (!PlayerPrefs.HasKey("MarketNextTimeSave")) return true;

        // The stored string is a DateTime.ToBinary value; zero or negative time left counts as
        // ready.
        var timeLeft = System.DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("MarketNextTimeSave"))) - System.DateTime.Now;

        if (timeLeft.TotalSeconds <= 0) return true;

        return false;
    }
    
    public override void ShowNotification()
    {
        objectNotice.SetActive(true);
    }

    void OffNoti()
    {
        objectNotice.SetActive(false);
    }
}
