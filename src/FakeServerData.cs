using UnityEngine;

/// <summary>
/// Local mirror of the crews that a server would keep. A crew slot filled outside the deck screen
/// (a level-up reward) is written through to the saved profile here.
/// </summary>
public static class FakeServerData
{
    public static void SetGroupHeroElement(int group, int slot, int idHero)
    {
        DataController dataController = DataController.Instance;
        if (dataController == null || dataController.userController == null) return;
        ProfileUserController userController = dataController.userController;
        HeroCrew crew = userController.GetHeroCrew(group);
        if (crew == null || slot < 0 || slot >= crew.crew.Length) return;
        crew.crew[slot] = (IDHeroes)idHero;
        userController.SaveDataGroupCard();
    }
}
