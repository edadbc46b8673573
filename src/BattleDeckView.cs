/*
 * Draws the battle deck screen: a collection with one slot and card per owned hero, a fixed row of
 * demo characters for the crew, and a pointer panel for the selected card. The selected hero id
 * and the marked demo slot (id and index) are kept in fields that use -1 for none. Every click
 * path writes to the HeroCrew passed in, redraws the demo row and card fades, and calls
 * EventBuildUpManager.OnSave. OnDisable destroys all spawned slots and cards, so SpawnSlot has to
 * run again before the next redraw.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Sirenix.OdinInspector;


public class BattleDeckView : MonoBehaviour
{

    // card ubuilding
    public RectTransform battleDeckSlot;
    public RectTransform cardCollectionSlot;
    public RectTransform slotCard;
    public BattleDeckCharacterDemo characterDemoItem;
    public UICardElement cardElement;
    /// <summary>
    /// One entry per crew position, filled by SpawnDemoCharacter; its length bounds every crew loop
    /// below.
    /// </summary>
    BattleDeckCharacterDemo[] listCharacterDemo;

    // base
    [SerializeField] GameObject[] SwapDeckBtns;
    [SerializeField] Button[] SwapDeckButtons;
    private List<RectTransform> listSlotsCollector= new List<RectTransform>();
    private List<UICardElement> listElement = new List<UICardElement>();

    // pointer
    [Header("Card Pointer")]
    [SerializeField, Indent] private CanvasGroup pointerCanvasGroup;
    [SerializeField, Indent] private Text pointerName;
    [SerializeField, Indent] private Text pointerManaCost;
    [SerializeField, Indent] private Text pointerLevel;
    [SerializeField, Indent] private Image pointerRace;
    [SerializeField, Indent] private Image outterGlowRarity;
    [SerializeField, Indent] private RectTransform pointerTransform;
    [SerializeField] Transform cardPoniterParent;

    [SerializeField] Transform pointerDemo;

    private int currentIDChoosing= -1;
    private int currentDemoIndex = -1;
    private int currentDemoHero = -1;

    private void Awake()
    {
        Init();
    }

    public void Init()
    {      
        for(int i = 0; i < SwapDeckButtons.Length; i++)
        {
            // The copy gives each listener its own index, since a lambda over the for variable
            // would read its final value.
            int j = i;
            SwapDeckButtons[i].onClick.AddListener(() => { OnDeckChange(j);});
        }
        pointerCanvasGroup.interactable = false;
        pointerCanvasGroup.alpha = 0;
    }

    public void SpawnSlot(List<HeroesInventory> listHeroes)
    {
        // Slots are appended, and SpawnElementCard parents card i into slot i, so each hero has
        // exactly one slot.
        for (int i = 0, max = listHeroes.Count; i < max; ++i)
        {
            RectTransform item = Instantiate(slotCard);
            item.SetParent(cardCollectionSlot, false);
            listSlotsCollector.Add(item);
        }
        SpawnElementCard(listHeroes);
    }

    public void SpawnElementCard(List<HeroesInventory> listHeroes)
    {
        
        for (int i = 0; i < listHeroes.Count; ++i)
        {
            UICardElement item = cardElement.Spawn();
            item.index = i;
            item.Init(listHeroes[i].id);
            listElement.Add(item);
            item.transform.SetParent(listSlotsCollector[i], false);
        }
    }

    public void UnPointPointer()
    {
        // -1 marks that no collection card is selected.
        currentIDChoosing = -1;
        pointerTransform.SetParent(cardPoniterParent,false);
        pointerCanvasGroup.alpha = 0;
        pointerCanvasGroup.interactable = false;
    }

    private void OnDisable()
    {
        UnPointPointer();
        for (int i = 0; i < listElement.Count; i++)
        {
            Destroy(listElement[i].gameObject);
        }
        listElement.Clear();


        for (int i = 0; i < listSlotsCollector.Count; i++)
        {
            Destroy(listSlotsCollector[i].gameObject);
        }
        listSlotsCollector.Clear();
    }

    public void ReloadDeckInCollector(HeroCrew inputGroup)
    {
        for (int i = 0; i < listElement.Count; i++)
        {
            // Cards not found in the crew keep -1. If a hero appears twice, the later slot wins.
            // For crew [3, NONE, 7, ...], the card with idHero 7 gets 2.
            listElement[i].indexOnDeckBattle = -1;

            for (int j = 0; j < inputGroup.crew.Length; j++)
            {
                if (listElement[i].idHero == (int)inputGroup.crew[j])
                {
                    listElement[i].indexOnDeckBattle = j;
                }
            }

        }
    }


    public void SpawnDemoCharacter(int maxCharacterAllowPerDeck)
    {
        listCharacterDemo = new BattleDeckCharacterDemo[maxCharacterAllowPerDeck];
        
        for (int i = 0; i < maxCharacterAllowPerDeck; ++i)
        {
            BattleDeckCharacterDemo item = characterDemoItem.Spawn();
            item.Index = i;
            item.transform.SetParent(battleDeckSlot, false);
            listCharacterDemo[i] = item;
        }
    }

    public bool IsFullCardDeck
    {
        get
        {
            // An empty demo array counts as full.
            for (int i = 0; i < listCharacterDemo.Length; ++i)
            {
                if (!listCharacterDemo[i].IsHasCharacterInside)
                    return false;
            }
            return true;
        }
    }

    public void UpdateDeckFromGlobal(HeroCrew inputGroup)
    {
        
        // Order matters: clear the pointer, draw the demo row, map cards to slots, fade every card
        // on, then fade off the ones in the crew.
        UnPointPointer();
        UpdateCardOnDeck(inputGroup);
        ReloadDeckInCollector(inputGroup);
        for (int i = 0; i < listElement.Count; ++i)
        {
            listElement[i].OnFadeOn();
        }
        UpdateCollection(inputGroup);
    }

    public void UpdateSwapCrewButton(int index)
    {
        for (int i = 0; i < SwapDeckBtns.Length; ++i)
        {
            // Only the button at index is shown; an index outside the array hides them all.
            if (i!=index)
            {
                SwapDeckBtns[i].SetActive(false);
            }
            else
            {
                SwapDeckBtns[i].SetActive(true);
            }
        }
    }
    public void AddSelectedCardToDeck(HeroCrew currentCrew)
    {
        if(IsFullCardDeck)
        {
            return;
        }
        // Fills the first empty demo slot. With slots 0 and 1 occupied, the hero goes to slot 2.
        for (int j = 0; j < listCharacterDemo.Length; ++j)
        {
            if (!listCharacterDemo[j].IsHasCharacterInside)
            {
                for (int i = 0; i < listElement.Count; ++i)
                {
                    if (listElement[i].idHero == currentIDChoosing )
                    {
                        listElement[i].indexOnDeckBattle = j;
                        listElement[i].OnFadeOff();
                        // The break marks only the first matching card.
                        break;
                    }
                }
                currentCrew.crew[j] = (IDHeroes)currentIDChoosing;
                UpdateCardOnDeck(currentCrew);

                currentIDChoosing = -1;
                EventBuildUpManager.instance.OnSave();
                break;
            }
        }
        
    }
    public void AddSelectedCardToDeck(int indexOnBattleDeck, HeroCrew currentCrew )
    {
        if (IsFullCardDeck)
        {
            return;
        }

        // Unlike the other overload, this loop marks every matching card.
        for (int i = 0; i < listElement.Count; ++i)
        {
            if (listElement[i].idHero == currentIDChoosing)
            {
                listElement[i].indexOnDeckBattle = indexOnBattleDeck;
                listElement[i].OnFadeOff();
            }
        }
        // Writes to the given slot, whose old hero callers remove first.
        currentCrew.crew[indexOnBattleDeck] = (IDHeroes)currentIDChoosing;
        UpdateCardOnDeck(currentCrew);

        currentIDChoosing = -1;

        EventBuildUpManager.instance.OnSave();
    }

    public void RemoveCardFromDeck(int index, HeroCrew currentCrew)
    {
        int id = (int)currentCrew.crew[index];
        // The slot becomes NONE before the redraw. The save is only called when a collection card
        // matches the removed id.
        currentCrew.crew[index] = IDHeroes.NONE;
        UpdateCardOnDeck(currentCrew);
        for (int i = 0; i < listElement.Count; i++)
        {
            if (listElement[i].idHero == id)
            {
                listElement[i].OnFadeOn();
                EventBuildUpManager.instance.OnSave();
                return;
            }
        }
       
    }

    public void OnClickedDemoCharacter(int idHero, int index, HeroCrew currentCrew)
    {
        // nếu có hero được pick
        if (currentIDChoosing != -1)
        {
            // A selected card placed on an occupied slot replaces its hero; on an empty slot it is
            // just added.
            if(idHero!=-1)
            {
                RemoveCardFromDeck(index, currentCrew);
            }
            AddSelectedCardToDeck(index, currentCrew);
            return;
        }

        // nếu ấn vào demo lần 2
        if (currentDemoIndex!=-1)
        {
            if (index == currentDemoIndex)
            {
                RemoveCardFromDeck(index, currentCrew);
            }
            else
            {
                // Swap: with hero A marked in slot 1, clicking hero B in slot 4 gives crew[4] = A
                // and crew[1] = B.
                currentCrew.crew[index] = (IDHeroes)currentDemoHero;
                currentCrew.crew[currentDemoIndex] = (IDHeroes)idHero;
                UpdateCardOnDeck(currentCrew);
                ReloadDeckInCollector(currentCrew);
                EventBuildUpManager.instance.OnSave();
            }
            OffDemoPointer();
        }
        // nếu là ấn vào demo lần 1
        else
        {
            // nếu là ô trống thì thôi >.<
            if (idHero == -1)
                return;
            // The first click marks the slot and slides pointerDemo along x to that demo
            // character.
            currentDemoHero = idHero;
            currentDemoIndex = index;
            Vector3 pos = pointerDemo.position;
            pos.x = listCharacterDemo[index].transform.position.x;
            pointerDemo.position = pos;
        }
    }

    public void OffDemoPointer()
    {
        currentDemoHero = -1;
        currentDemoIndex = -1;

        Vector3 pos = pointerDemo.position;
        // The pointer is moved far along x instead of being disabled.
        pos.x = -99999f;
        pointerDemo.position = pos;
    }

    private void OnDeckChange(int index)
    {
        UpdateSwapCrewButton(index);
        EventBuildUpManager.instance.OnDeckChange(index);
    }

    public void SelectCard(int idHero, Transform transformChoosenCard, int level, HeroCrew currentCrew, Sprite outterGlow)
    {
        // Maps the hero id to its position in the shop hero list.
        int index = DataConfig.HASH_ID_HEORES[idHero];
        currentIDChoosing = idHero;
        if (currentDemoHero == -1)
        {
            pointerTransform.SetParent(transformChoosenCard, false);
            ShopDataCharacter shopdata = DataController.Instance.shopdataController.listDataHeroes[index];
            pointerManaCost.text = "法力需求 : " + shopdata.manaCost;

            pointerLevel.text = level.ToString();
            pointerName.text = shopdata.nameItem;
            pointerRace.sprite = getRaceSprite(shopdata.raceHero);

            outterGlowRarity.sprite = outterGlow;

            pointerCanvasGroup.alpha = 1;
            pointerCanvasGroup.interactable = true;
        }
        else
        {
            // With a demo slot already marked, choosing a card puts that hero into the marked slot
            // instead of showing the pointer.
            RemoveCardFromDeck(currentDemoIndex, currentCrew);
            AddSelectedCardToDeck(currentDemoIndex, currentCrew);
            currentIDChoosing = -1;
            OffDemoPointer();
        }
    }


    private Sprite getRaceSprite(int raceIndex)
    {
        return DataController.Instance.dataResource.listIconRace[raceIndex];
    }

    private void UpdateCardOnDeck(HeroCrew inputGroup)
    {
        for (int i = 0; i < listCharacterDemo.Length; ++i)
        {
            // lấy id được hiển thị
            IDHeroes heroId = inputGroup.crew[i];
            listCharacterDemo[i].Init(heroId);
        }
    }

    private void UpdateCollection(HeroCrew inputGroup)
    {
        for (int i = 0; i < listCharacterDemo.Length; ++i)
        {
            // lấy id được hiển thị
            IDHeroes heroId = inputGroup.crew[i];
            OffCardInCollector((int)heroId);
        }
    }

    
    /// <summary>
    /// Fades off only the first card with this hero id.
    /// </summary>
    private void OffCardInCollector(int hero)
    {
        for (int i = 0; i < listElement.Count; ++i)
        {
            UICardElement card = listElement[i];
            if (card.idHero == hero)
            {
                card.OnFadeOff();
                return;
            }
        }
    }
}
