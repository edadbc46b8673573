/*
 * Loads the active hero crew and hands it to the BattleDeckView on the same object, which spawns
 * and refreshes the collection cards and the demo row. The controller relays card and demo clicks
 * to that view. It registers ChangeDeck and OnSave with EventBuildUpManager, and a crew switch
 * reloads currentHeroCrew before the view is redrawn. Init must run after the view's Awake,
 * because it spawns through the view and then draws the crew.
 */
using UnityEngine;

public class BattleDeckController : MonoBehaviour
{
    private BattleDeckView battleView;
    private SortType typeSort;
    private int typeSortCounter;
    private HeroCrew currentHeroCrew;
    private bool isInited;

    private void Start()
    {
        Init();
    }

    private void Init()
    {
        GetCurrentDeck();
        // Holds the count of SortType names.
        typeSortCounter = System.Enum.GetNames(typeof(SortType)).Length;
        battleView = GetComponent<BattleDeckView>();
        ProfileUserController userData = DataController.Instance.userController;
        // Cards are spawned before the demo row, and both exist before UpdateDeckFromGlobal, which
        // walks the demo array and the card list.
        battleView.SpawnSlot(DataController.Instance.userController.listHeroes);
        battleView.SpawnDemoCharacter(6);

        // Assignment with '=' replaces any handler already held by delegateChangeDeck, while the
        // save hook below is added with '+='.
        EventBuildUpManager.instance.delegateChangeDeck = new EventBuildUpManager.MethodWithOneIntParameter(ChangeDeck);

        battleView.UpdateDeckFromGlobal(currentHeroCrew);
        battleView.UpdateSwapCrewButton(userData.CurrentGroup);

        EventBuildUpManager.instance.delegateSave += new EventBuildUpManager.OnClickSimpleButton(OnSave);
        isInited = true;
    }

    private void OnEnable()
    {
        // Unity calls OnEnable before Start, so the first enable is skipped and Init does the
        // setup.
        if (!isInited)
        {
            return;
        }
        // BattleDeckView.OnDisable destroys every slot and card, so they are spawned again on each
        // re-enable and the crew is drawn onto them.
        battleView.SpawnSlot(DataController.Instance.userController.listHeroes);
        battleView.UpdateDeckFromGlobal(currentHeroCrew);
    }

    public void RemoveCard(int indexOnBD)
    {
        battleView.RemoveCardFromDeck(indexOnBD, currentHeroCrew);
        battleView.OffDemoPointer();
    }

    public void AddCardToDeck()
    {
        battleView.AddSelectedCardToDeck(currentHeroCrew);
    }

    public void OnSelectCard(Transform transformCard, int idHero)
    {
        // The sprite index is levelRarity minus one, so levelRarity must be at least 1: a level-1
        // rarity uses entry 0 of listOldOutterRarity.
        HeroesInventory heroInvData = DataController.Instance.userController.GetHeroInventory(idHero);
        int level = heroInvData.level;
        int levelRarity = heroInvData.levelRarity;

        battleView.SelectCard(idHero, transformCard, level, currentHeroCrew, DataController.Instance.dataResource.listOldOutterRarity[levelRarity-1]);
    }

    public void ClickedOnDemoCharacter(int idHero, int index)
    {
        battleView.OnClickedDemoCharacter(idHero, index, currentHeroCrew);
    }

    private void GetCurrentDeck()
    {
        // Reloads the crew for whatever CurrentGroup is set to, so ChangeDeck sets the group
        // first.
        currentHeroCrew = DataController.Instance.userController.GetCurrentHeroDeck();
    }

    /// <summary>
    /// Switches the active crew group, drops a demo slot marked in the old group, then reloads the
    /// crew so the demo row and collection reflect the new group.
    /// </summary>
    public void ChangeDeck(int i)
    {
       DataController.Instance.userController.CurrentGroup = i;
        battleView.OffDemoPointer();
        GetCurrentDeck();
        battleView.UpdateDeckFromGlobal(currentHeroCrew);
    }

    private void OnSave()
    {
        DataController.Instance.userController.SaveDataGroupCard();
    }
}
