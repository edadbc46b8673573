using UnityEngine;

/// <summary>
/// Local mirror of the crews that a server would keep. A crew slot filled outside the deck screen
/// (a level-up reward) is written through to the saved profile here.
/// </summary>
public static class FakeServerData
{
    public static void SetGroupHeroElement(int group, int slot, int idHero)
    {
        ProfileUserController userController = DataController.Instance.userController;
        HeroCrew crew = userController.GetHeroCrew(group);
        crew.crew[slot] = (IDHeroes)idHero;
        userController.SaveDataGroupCard();
    }
}
