/*
 * Drives the battle HUD. Init receives the player, the hero id list and the battle length. It
 * builds the card row, sets up the mana and skill widgets and hooks callbacks on
 * EventGamePlayManager. The countdown in Update runs only after Init and after the start-game
 * event sets isStartGame. Spawn responses start a card's cooldown by index, tower updates go to
 * one of two info panels, and the timer reaching zero sends game over. ShowWin and ShowLose share
 * one game-over controller created on first use.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIBattlerController : MonoBehaviour
{
    
    public GameObject objElementCardBattle;
    public Transform transParentCard;

    [SerializeField]
    private GameOverController overControllerPrefab;
    private GameOverController overController;

    [Header("CARD BATTLE")]
    public int numberCardBattler = 6;
    public List<UIElementCardBattle> listElementCardBattle = new List<UIElementCardBattle>();

    [Header("MANA")]
    public ManaController uiManaController;

    [Header("TIME BATTEL")]
    public Text txtCountDownTimer;
    public int totalTimeBattle { get; set; }

    [Header("INFO PLAYER")]
    public List<UIElementInfoPlayer> listElementInfoPlayer = new List<UIElementInfoPlayer>();

    [Header("Skill Builder")]
    public UIMagicSkill uiMagicSkillController;

    public UIShowTakeHpController uiShowTakeDamage;

    List<int> listIdHeroes = new List<int>();

    public PlayerController mineController { get; set; }

    public bool isStartGame = false;

    public GameObject objMaskInGame;

    [Header("Tutorial")]
    public GameObject objCanvasTutorial;

    [Header("Pause")]
    [SerializeField]
    private PauseManager pauserManager;

    public Button btnPause;

    #region UPDATE TIME
    private float timeBattleCurrent = 0;

    #endregion

    #region ORDER CHILD CANVAS GAMEPLAY
    private int orderChildCanvasGameplay;
    #endregion

    private bool isInit = false;

    [Header("Test")]
    public Button btWinLevel;
    void Start()
    {
       // This button ends the game at once through SceneGameController with argument 1.
       btWinLevel.onClick.AddListener(() => { SceneGameController.instance.EndGame(1);
        });
    }

    void Update()
    {
        if (!isInit || !isStartGame)
        {
            return;
        }
        CountDownTimerBattle();
    }

    public void Init(PlayerController mineController, List<int> listIdHeroes, int timeLongBattle)
    {
        if (PlayerPrefs.GetInt("tutorialLevel0") == 1)
        {
            YAdsController.ShowBanner("TOP");
        }
        isInit = true;
        this.mineController = mineController;
        this.listIdHeroes = listIdHeroes;

        totalTimeBattle = timeLongBattle;
        SetTxtTime(totalTimeBattle);

        SpawnElementCard();
        // The timer starts one second above the displayed total, so the first tick comes once the
        // float falls below the starting value. With 60, the text shows 01:00 until
        // timeBattleCurrent drops under 60.
        timeBattleCurrent = totalTimeBattle + 1;
        uiManaController.Init(mineController);

        uiMagicSkillController.SetUISkillBuilder(mineController.idSkillBulder);
        // These two callbacks are assigned with =, which replaces any handler already set, while
        // StartGame is added with += alongside any others.
        EventGamePlayManager.instance.SendResponseSpawnHeroes = CallBackResponseSpawnHeroes;
        EventGamePlayManager.instance.sendUpdateInfoTower = CallBackUpdadeHpTower;
        EventGamePlayManager.instance.SendRequestStartGame += StartGame;

        uiShowTakeDamage.Init();
        btnPause.onClick.AddListener(pauserManager.OpenPause);
    }

    /// <summary>
    /// Reorders the caller's list by mana cost, cheapest first; heroes of equal cost keep their
    /// order.
    /// </summary>
    public void SortManaCost(List<int> listIdHeroes)
    {
        ShopDataController shopController = DataController.Instance.shopdataController;

        List<int> listManaCost = new List<int>();
        List<int> listIdFree = new List<int>();
        for (int i = 0; i < listIdHeroes.Count; i++)
        {
            // HASH_ID_HEORES turns a hero id into its index in the shop's hero list.
            int indexHero = DataConfig.HASH_ID_HEORES[listIdHeroes[i]];
            listManaCost.Add(shopController.listDataHeroes[indexHero].manaCost);
            listIdFree.Add(listIdHeroes[i]);
        }

        listManaCost.Sort();

        listIdHeroes.Clear();
        // The costs are sorted on their own. Then, for each cost, the first remaining hero with
        // that cost is moved back into the caller's list. With costs 3, 1, 3 for heroes A, B, C,
        // the result is B, A, C.
        for (int i = 0; i < listManaCost.Count; i++)
        {
            int indexFree = listIdFree.FindIndex(id => shopController.listDataHeroes[DataConfig.HASH_ID_HEORES[id]].manaCost == listManaCost[i]);
            listIdHeroes.Add(listIdFree[indexFree]);
            listIdFree.RemoveAt(indexFree);
        }
    }

    void SpawnElementCard()
    {
        // listIdHeroes needs at least numberCardBattler entries. An id of -1 marks an empty slot,
        // which gets a cost and cooldown of 0.
        for (int i = 0; i < numberCardBattler; i++)
        {
            GameObject objCard = Instantiate(objElementCardBattle, transParentCard, false);
            UIElementCardBattle ele = objCard.GetComponent<UIElementCardBattle>();
            listElementCardBattle.Add(ele);
            ele.idHero = listIdHeroes[i];
            ele.index = i;
            if (ele.idHero != -1)
            {
                ele.Init((int)mineController.currentMana, (int)mineController.dicDataCharacter[listIdHeroes[i]].manaCost, mineController.dicDataCharacter[listIdHeroes[i]].countDownSpawn);
            }
            else
            {
                ele.Init((int)mineController.currentMana, 0, 0);
            }

        }
    }

    void CallBackResponseSpawnHeroes(int index)
    {
        // index is the card's position, set as ele.index when the row was built.
        listElementCardBattle[index].DisableSpawnHeroes();
    }

    void CallBackUpdadeHpTower(TowerController towerController)
    {
        // Tower id 0 updates the first info panel, and any other id updates the second.
        if (towerController.idTower == 0)
        {
            listElementInfoPlayer[0].SetHealth(towerController.hpCurrent, towerController.hpMax);
        }
        else
        {
            listElementInfoPlayer[1].SetHealth(towerController.hpCurrent, towerController.hpMax);

        }
    }

    void CountDownTimerBattle()
    {
        if (timeBattleCurrent < 0)
        {
            return;
        }
        timeBattleCurrent -= Time.deltaTime;
        // The total drops by one only when the whole-second part of the float timer falls below
        // it, so the text changes once per second.
        if ((int)timeBattleCurrent == totalTimeBattle)
        {
            return;
        }
        totalTimeBattle -= 1;
        SetTxtTime(totalTimeBattle);
        // Game over is sent once at zero. On the next frames the timer either matches the total or
        // is negative, and both cases return above.
        if (totalTimeBattle == 0)
        {
            FunctionHelper.ShowDebugColor("Game Over Because Over Time");
            EventGamePlayManager.instance.SendBackGameOver();
        }
    }

    /// <summary>
    /// The first part is minutes and the second seconds: 125 shows "02:05".
    /// </summary>
    private void SetTxtTime(int totalTime)
    {
        int minutes = totalTime / 60;
        int seconds = totalTime % 60;
        string strMinutes = minutes.ToString();
        string strSeconds = seconds.ToString();
        if (minutes < 10)
        {
            strMinutes = "0" + minutes;
        }
        if (seconds < 10)
        {
            strSeconds = "0" + seconds;
        }
        txtCountDownTimer.text = strMinutes + ":" + strSeconds;
    }


    public void ShowWin(int numberStar, RewardCampaign rewarder,List<bool> listCard,List<bool> listEquip,bool allowNext ,bool  isAllowReceivedDiamond)
    {
        if (overController == null)
        {
            overController = Instantiate(overControllerPrefab);
        }
        // The panel is placed under the child at index orderChildCanvasGameplay. Nothing here
        // assigns that field, so this is the first child. Passing false keeps the panel's local
        // position and scale rather than its world ones.
        overController.transform.SetParent(transform.GetChild(orderChildCanvasGameplay), false);
        overController.OpenWinPanel(numberStar, rewarder,listCard,listEquip,allowNext,isAllowReceivedDiamond);
    }

    public void ShowLose()
    {
        if (overController == null)
        {
            overController = Instantiate(overControllerPrefab);
        }
        overController.transform.SetParent(transform.GetChild(orderChildCanvasGameplay), false);
        overController.OpenLosePanel();
    }


    private void StartGame()
    {
        isStartGame = true;
    }

}
