/*
 * The pre-battle panel: six hero avatar slots for the current crew, deck buttons, three skill
 * buttons and a start button. InitData must run once before anything else, because it creates the
 * avatar images and skill buttons and wires the deck and start buttons to EventMainMenuManager.
 * LevelSelectController calls InitData from its Init and afterwards drives LoadDeck,
 * SetStateChooseBtn, SetStateSkill and SetAllowStart. Selection here is only visual, and the
 * chosen indexes are stored by the controller.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class LevelReadyView : MonoBehaviour
{
    [SerializeField]
    private Transform parentCard;
    [SerializeField]
    private Transform parentSkill;
    [SerializeField]
    private Transform txtStarting;
    [SerializeField]
    private Image imgAvatar;
    [SerializeField]
    private SkillChooseButton btnChooseSkill;
    [SerializeField]
    private Button btnStart;

    [SerializeField]
    private GameObject readyGameObject;

    private List<SkillChooseButton> listSkill = new List<SkillChooseButton>();
    private List<Image> listAvatar = new List<Image>();

    [SerializeField]
    private List<Button> listDecks = new List<Button>();
    [SerializeField]
    private List<GameObject> listImageDeck = new List<GameObject>();



    public void OpenReadyPanel()
    {
        readyGameObject.SetActive(true);
    }

    /// <summary>
    /// Reads crew.crew by avatar position, so the crew needs at least listAvatar.Count entries (six
    /// after InitData). Each entry is cast to int and used as the hero id for the sprite lookup.
    /// </summary>
    public void LoadDeck(HeroCrew crew)
    {
        var dataController = DataController.Instance;

        for (int i = 0; i < listAvatar.Count; i++)
        {
            listAvatar[i].sprite = dataController.GetAvatarHeroesByIDHeroes((int)crew.crew[i]);
        }
    }

    void ChooseDeck(int index)
    {
        EventMainMenuManager.instance.OnChangeDeck(index);
    }

    /// <summary>
    /// Only the image at index stays active. An index outside the list, such as -1, hides every
    /// image.
    /// </summary>
    public void SetStateChooseBtn(int index)
    {
        for (int i = 0; i < listImageDeck.Count; i++)
        {
            listImageDeck[i].SetActive(i == index);
        }
    }

    /// <summary>
    /// Appends new images and never reuses existing ones, so a second call adds more slots.
    /// </summary>
    private void RefillAvatar(int amountFill)
    {
        for (int i = 0; i < amountFill; i++)
        {
            Image avatar = Instantiate(imgAvatar);
            avatar.transform.SetParent(parentCard, false);
            listAvatar.Add(avatar);
        }
    }

    /// <summary>
    /// Not guarded against repeat calls: calling it twice adds duplicate avatars, skill buttons and
    /// click listeners.
    /// </summary>
    public void InitData()
    {
        RefillAvatar(6);

        for (int i = 0; i < listDecks.Count; i++)
        {
            // Each lambda captures its own j. Capturing i instead would make every deck button
            // send listDecks.Count, the value i holds after the loop ends.
            int j = i;

            listDecks[i].onClick.AddListener(() =>
            {
                ChooseDeck(j);
            });
        }
       
        Sprite splSkill;
        DataResouce dataResource = DataController.Instance.dataResource;

        // Takes the first three sprites from listSpriteSkillTower, so that list needs at least
        // three entries. Button i gets index i.
        for (int i = 0; i < 3; i++)
        {
            splSkill = dataResource.listSpriteSkillTower[i];


            SkillChooseButton btn = Instantiate(btnChooseSkill);

            btn.SetAvatar(splSkill);
            btn.transform.SetParent(parentSkill, false);

            listSkill.Add(btn);

            btn.SetIndex(i);
        }

        btnStart.onClick.AddListener(OnClickPlay);
    }

    public void SetAllowStart(bool isAllow)
    {
        btnStart.interactable = isAllow;
    }

    /// <summary>
    /// Highlights the skill button whose position equals index and clears all the others.
    /// </summary>
    public void SetStateSkill(int index)
    {
        for (int i = 0; i < listSkill.Count; i++)
        {
            listSkill[i].SetHighLight(i == index);
        }
    }

    public void OnClickPlay()
    {
        EventMainMenuManager.instance.OnClickPlayBtn();
    }
}
