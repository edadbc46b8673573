/*
 * One hero card in the collection grid, holding its hero id and the crew slot it occupies (-1 when
 * none). isSelected decides what a click does: unselected cards ask the controller to select them,
 * and selected cards ask it to remove their crew slot. The view drives the selected state through
 * OnFadeOn and OnFadeOff, which also set the tint and label.
 */
using UnityEngine;
using UnityEngine.UI;
[RequireComponent(typeof(Image))]
public class UICardElement : MonoBehaviour
{
    private int indexBattle;
    public int idHero { get; set; }
    public int index { get; set; }
    public int indexOnDeckBattle
    {
        get
        {
            return indexBattle;
        }
        set
        {
            indexBattle = value;
        }
    }

    [SerializeField] Color onColor;
    [SerializeField] Color offColor;

    Image imageAvatar;
    Button buttonElement;
    Text selectedText;
    bool isSelected;
    /// <summary>
    /// The controller is found with a scene-wide search in Awake, so it must already exist when a
    /// card is spawned.
    /// </summary>
    BattleDeckController controller;

    private void Awake()
    {
        imageAvatar = GetComponent<Image>();
        buttonElement = GetComponent<Button>();
        controller = FindObjectOfType<BattleDeckController>();
        selectedText = GetComponentInChildren<Text>();
        buttonElement.onClick.AddListener(Clicked);
    }



    void Clicked()
    {
        if (!isSelected)
        {
            controller.OnSelectCard(transform, idHero);      
        }
        else
        {
            // Removal uses the slot index that the view stored on this card.
            controller.RemoveCard(indexOnDeckBattle);
        }
    }

    public void Init(int id)
    {
        idHero = id;
        // HASH_ID_HEORES maps the hero id to its icon index.
        int indexHero = DataConfig.HASH_ID_HEORES[id];
        imageAvatar.sprite = DataController.Instance.dataResource.listIconHeroes[indexHero];
    }

    public void OnFadeOn()
    {
        selectedText.text = string.Empty;
        isSelected = false;
        imageAvatar.color = onColor;
    }

    public void OnFadeOff()
    {
        selectedText.text = "已选中";
        isSelected = true;
        imageAvatar.color = offColor;
    }
}
