/*
 * Shows the player's mana bar and the max-mana upgrade button. Init copies the limits from the
 * PlayerController and subscribes to game-play events; after that, the bar, the cap label and the
 * upgrade hint change only through those events. The upgrade cost is always costUpgradeMana times
 * numberUpgradeMana, read fresh from the player controller each time. A click sends an upgrade
 * request only when enough mana is held and the cap is not yet reached.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManaController : MonoBehaviour
{
    public Image imgFill;
    public Text txtCurrentManaShow;
    public Text txtRequireQuantityUpdateMana;
    public Text txtMaxCurrent;
    public Text txtLevel;
    public Button btUpManaMax;
    public Material materialGray;
    public GameObject objNoteUpgrade;

    private PlayerController playerController;

    private int maxMana;
    private float currentMana;
    private int currentMaxMana;
    private int levelCurrent;
    private int levelMax;

    private bool isInit;

    private bool isMax;
    private bool isEndGame;

    void Start()
    {
    }


    public void Init(PlayerController playerController)
    {
        isInit = true;
        // SendUpdateTxtMana is a static field set with =, so only the latest controller receives
        // it; the other three events use += and keep earlier subscribers.
        EventGamePlayManager.SendUpdateTxtMana = UpdateTxtMana;
        EventGamePlayManager.instance.SendUpdateCurrentMaxMana += UpdateCurrentMaxMana;
        EventGamePlayManager.instance.SendUpdateStateMana  += UpdateStateMana;
        EventGamePlayManager.instance.SendRequestEndGame  += EndGame;

        btUpManaMax.onClick.AddListener(ClickUpgradeMana);

        this.playerController = playerController;
        maxMana = playerController.maxManaAllow;
        currentMaxMana = playerController.currentMaxMana;
        levelCurrent = playerController.numberUpgradeMana;

        this.currentMana = playerController.currentMana;

        CheckEnableBtUpgradeMaxMana((int)currentMana);

        UpdateTxtRequireMana(playerController.costUpgradeMana * playerController.numberUpgradeMana);
        SetTxtMaxManaCurrent(playerController.currentMaxMana);
        UpdateCurrentMaxMana(currentMaxMana, levelCurrent);

        // Starts the bar at zero, not at playerController.currentMana, until the next mana event
        // arrives.
        UpdateTxtMana(0);
    }


    private void ClickUpgradeMana()
    {
        AudioAssistant.Shot(StringHelper.SOUND_BUTTON);
        // With cost 10 and an upgrade count of 3, the click needs at least 30 mana; the upgrade
        // itself is left to whoever handles the request.
        if (!isInit || currentMana < playerController.costUpgradeMana * playerController.numberUpgradeMana || currentMaxMana >= maxMana)
        {
            return;
        }
        EventGamePlayManager.instance.SendRequestUpgradeMaxMana();

    }

    private void UpdateTxtMana(float quantiy)
    {
        currentMana = quantiy;
        // The fill is current mana over the current cap, so 15 of 40 gives 0.375; the text shows
        // one decimal, as "15.0 /40".
        imgFill.fillAmount = currentMana / currentMaxMana;
        txtCurrentManaShow.text = quantiy.ToString("F1") + " /" + currentMaxMana;
    }


    private void UpdateCurrentMaxMana(int number, int levelCurrent)
    {
        currentMaxMana = number;
        SetTxtMaxManaCurrent(number);
        UpdateTxtRequireMana(playerController.numberUpgradeMana * playerController.costUpgradeMana);
        txtLevel.text = "等级" + levelCurrent;

        // isMax latches once the cap is reached, after which the level label and the upgrade hint
        // stay in their max state.
        if (number >= maxMana && !isMax)
        {
            isMax = true;
            txtLevel.text = "最高";
            objNoteUpgrade.SetActive(false);
        }
    }
    private void SetTxtMaxManaCurrent(int number)
    {
        txtMaxCurrent.text = "最高: " + number;
    }


    private void UpdateTxtRequireMana(int number)
    {
        // The max label replaces the cost only when the cost product exactly equals maxMana.
        if (number == maxMana)
        {
            txtRequireQuantityUpdateMana.text = "最高";
            return;
        }
        txtRequireQuantityUpdateMana.text = number + "";
    }

    private void UpdateStateMana(int number)
    {
        CheckEnableBtUpgradeMaxMana(number);
    }

    private void CheckEnableBtUpgradeMaxMana(int number)
    {
        if (isMax || isEndGame)
        {
            objNoteUpgrade.SetActive(false);
            return;
        }

        // The hint shows when the mana held covers the cost, or when the cap already equals
        // maxMana. At Init, the UpdateCurrentMaxMana call that follows can hide it again once
        // isMax latches.
        if (number >= playerController.costUpgradeMana * playerController.numberUpgradeMana || currentMaxMana == maxMana)
        {
            objNoteUpgrade.SetActive(true);
        }
        else
        {
            objNoteUpgrade.SetActive(false);
        }
    }

    /// <summary>
    /// Once the game has ended, the hint stays hidden through every later state update.
    /// </summary>
    private void EndGame()
    {
        objNoteUpgrade.SetActive(false);
        isEndGame = true;
    }
}
