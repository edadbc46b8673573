/*
 * Shows the build-up badge when any of five GameMannager checks passes. The checks run in order
 * and stop at the first true one; when none pass, the base class's empty WaitForShow runs.
 */
using UnityEngine;

public class BuildUpNotice : LobbyNotification
{
    [SerializeField] GameObject noticeObject;

    public override bool IsAllowNotice()
    {
        if (GameMannager.IsHasNewHero) return true;

        if (GameMannager.IsAnyTowerAvaiToUpgrade()) return true;

        if (GameMannager.IsAnyHeroesAvaiToLevelUp()) return true;

        if (GameMannager.IsAnyHeroesAvaiToEquipItem()) return true;

        if (GameMannager.IsAnyHeroesAvaiToElvolve()) return true;

        return false;
    }

    public override void ShowNotification()
    {
        noticeObject.SetActive(true);
    }
}
