/*
 * Lobby badge for towers. It appears when GameMannager reports an upgradeable tower, and clicking
 * the Button on this object hides it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class TowerUpNotice : LobbyNotification
{
    [SerializeField]
    private GameObject noticeObject;

    private void Awake()
    {
        GetComponent<Button>().onClick.AddListener(OffNotifi);
    }

    public override bool IsAllowNotice()
    {
        if (GameMannager.IsAnyTowerAvaiToUpgrade())
            return true;
        return false;
    }

    public override void ShowNotification()
    {
        noticeObject.SetActive(true);
        base.ShowNotification();
    }

    void OffNotifi()
    {
        noticeObject.SetActive(false);
    }
}
