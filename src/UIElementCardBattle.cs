/*
 * One hero card in the battle row. Init subscribes to mana updates, shows the avatar and cost, and
 * enables the card only when a hero is set. UpdateStateMana then greys out and locks the card
 * whenever current mana is below its cost. A click sends a spawn request unless the cooldown
 * counter is running. DisableSpawnHeroes starts that cooldown, which Update counts down while
 * shrinking the fill image.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIElementCardBattle : MonoBehaviour
{
    /// <summary>
    /// The battle HUD overwrites this before Init. A value of -1 means an empty slot.
    /// </summary>
    public int idHero = 50;
    public int index;
    public Image imgAvatar;
    public Image imgCountDownner;
    public Sprite spriteNoCardImg;
    public Button btSpawnHeroes;

    public Text txtManaCost;
    [Header("FX")]
    [Space(10)]
    public Material materialGray;

    [HideInInspector]
    public int manaCost;

    private float alphaOffCard = 0.5f;
    private float alphaOnCard = 1f;
    private CanvasGroup canvasGroup;

    private float countDownTime;
    private float counter;
    private bool isInit = false;
    private bool isActive = false;

    void Update()
    {
        UpdateDelaySpawnHeroes();
    }

    public void Init(int currentMana, int manaCost, float timeCountDown)
    {
        EventGamePlayManager.instance.SendUpdateStateMana += UpdateStateMana;
        txtManaCost.text = manaCost.ToString();
        // canvasGroup must be fetched before CheckActiveCard, which sets its alpha and
        // interactable flag.
        canvasGroup = GetComponent<CanvasGroup>();
        imgCountDownner.fillAmount = 0;
        CheckActiveCard();
        if (idHero != -1)
        {
            countDownTime = timeCountDown;
            this.manaCost = manaCost;

        }

        UpdateStateMana(currentMana);
        isInit = true;

        btSpawnHeroes.onClick.AddListener(() =>
        {
            RequestSpawnHeroes();
        });
    }


    void UpdateStateMana(int currentMana)
    {
        // Empty slots never become active, so they stay non-interactable whatever the mana.
        if (!isActive)
        {
            return;
        }
        if (currentMana >= manaCost)
        {
            SetBgGray(false);
            canvasGroup.interactable = true;
        }
        else
        {
            SetBgGray(true);
            canvasGroup.interactable = false;

        }

    }

    void RequestSpawnHeroes()
    {
        AudioAssistant.Shot(StringHelper.SOUND_BUTTON);
        if (counter > 0)
        {
            return;
        }

        EventGamePlayManager.instance.SendRequestSpawnHeroes(idHero, index);
    }


    void UpdateDelaySpawnHeroes()
    {
        if (counter <= 0)
        {
            counter = 0;
            return;
        }
        counter -= Time.deltaTime;
        // The fill shows the share of cooldown left. With countDownTime 4 and counter 1, it is
        // 0.25.
        imgCountDownner.fillAmount = counter / countDownTime;
    }

    public void DisableSpawnHeroes()
    {
        // Restarts the cooldown at full length. RequestSpawnHeroes ignores clicks until Update
        // brings counter back to 0.
        counter = countDownTime;
    }

    void CheckActiveCard()
    {
        if (idHero != -1)
        {
            canvasGroup.alpha = alphaOnCard;
            canvasGroup.interactable = true;

            int indexHeroes = DataConfig.HASH_ID_HEORES[idHero];
            imgAvatar.sprite = DataController.Instance.dataResource.listIconHeroes[indexHeroes];
            counter = 0;
            isActive = true;

        }else
        {
            canvasGroup.alpha = alphaOnCard;
            imgAvatar.sprite = spriteNoCardImg;
            canvasGroup.interactable = false;
        }
    }

    void SetBgGray(bool isGray)
    {
        if (isGray)
        {
            imgAvatar.material = materialGray;
        }
        else
        {
            imgAvatar.material = null;
        }
    }

    public void ResetCounter()
    {
        counter = 0;
        imgCountDownner.fillAmount = 0;
    }
}
