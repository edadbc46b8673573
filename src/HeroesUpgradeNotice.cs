/*
 * Lobby badge for heroes. IsAllowNotice checks four GameMannager conditions in order and returns
 * true at the first one that holds; ShowNotification activates the badge object.
 */
using UnityEngine;

public class HeroesUpgradeNotice : LobbyNotification
{
    [SerializeField]
    private GameObject noticeObject;

    public override bool IsAllowNotice()
    {
        if (GameMannager.IsHasNewHero)
            return true;
        if (GameMannager.IsAnyHeroesAvaiToLevelUp())
            return true;
        if (GameMannager.IsAnyHeroesAvaiToEquipItem())
            return true;
        if (GameMannager.IsAnyHeroesAvaiToElvolve())
            return true;
        return false;
       
    }

    public override void ShowNotification()
    {
        noticeObject.SetActive(true);
    }
}
