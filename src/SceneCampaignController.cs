/*
 * Runs one campaign match. Init picks a level design, creates the towers, players, object pool,
 * map, battle UI and state machine, then sets isInit so Update can start driving the state
 * machine. Each time an enemy tower falls, SetTowerDie moves the next enemy tower into the active
 * slot; the match ends when the last one falls or when the player's own tower falls. EndGame
 * settles the star count and then starts a delayed ShowEndGameUI. ShowEndGameUI grants rewards,
 * quest progress and stars on a win, or tracks repeated losses for a special offer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SceneCampaignController : SceneGameController
{
    public DataLevelDesignController dataLevelsDesign;
    public MapController mapController;

    public int indexTowerActive;

    [Header("Level Design")]
    [Space(10)]
    public bool isTestLevelDesign;        // co bat che do test level design hay khong

    /// <summary>
    /// Chooses between the elite and the regular level-design lists in Init.
    /// </summary>
    public bool isEli;
    public DesignLevelCampaign dataLevelDesignCurrent { get; set; }

    public int levelCampaign = 1;
    private float timeDelayShowEndGame = 2;
    /// <summary>
    /// Starts at 3 and is reset to 3 in non-test Init; MinusOneStar lowers it during EndGame.
    /// </summary>
    private int numberStar = 3;
    public LevelDifficult levelDiff;

    public bool isCheckBossDie;
    public BaseCharacterController bossController;

    public GamePlayStateController stateFSMController;

    public RewardCampaign rewarder;

    private bool isInit = false;

    private const int NUMBER_WIN_SHOW_ADS = 1;
    private const int NUMBER_LIMITED_SHOW = 3;

    public override void Init()
    {
        dataController = DataController.Instance;

        // In test mode levelDiff and isEli keep their inspector values, and the level id becomes a
        // list index. Example: levelCampaign 1 becomes index 0.
        if (isTestLevelDesign)                                 // test o level dau tien
        {
            levelCampaign--;
        }
        else
        {
            // Outside test mode the campaign id is used directly as the index into the design
            // list.
            levelCampaign = GameMannager.currentLevelCampaignId;
            levelDiff = GameMannager.levelDifficult;

            numberStar = 3;

            if (levelDiff == LevelDifficult.ELITE)
                isEli = true;
            else
                isEli = false;
        }

        // The reward comes from GameMannager in both modes.
        rewarder = GameMannager.currentLevelReward;

        if (isEli)
            dataLevelDesignCurrent = dataLevelsDesign.listLevelDesignEli[levelCampaign];
        else
            dataLevelDesignCurrent = dataLevelsDesign.listLevelDesign[levelCampaign];

        instance = this;

        eventGamePlay = gameObject.AddComponent<EventGamePlayManager>();
        eventGamePlay.Init();

        // The order matters. InitPool reads each player's listIdCardBattle, so players must exist
        // first. SetLimitBox needs the design chosen above, and the battle UI uses
        // listPlayerController[0].
        InitTower();
        InitPlayer();
        InitPool();
        mapController.SetLimitBox(dataLevelDesignCurrent);
        SpawnMap();

        uiBattleController.Init(listPlayerController[0], listPlayerController[0].listIdCardBattle, dataLevelDesignCurrent.timeLongCampaign);

        fakeFingerController.Init();

        InitStateGamePlay();

        // Set only after every part exists, so Update never drives the state machine on a
        // half-built scene.
        isInit = true;

        dataController.UpdateCanvas(null);

        AudioAssistant.instance.PlayMusic(StringHelper.IN_GAME_SOUND);

        SendEventCheckUninstall();
        SendDeckCurrent(listPlayerController[0].listIdCardBattle);
    }

    /// <summary>
    ///   khoi tao towers
    /// </summary>
    public override void InitTower()
    {
        // init tower toi
        TowerController towerMine = Instantiate(DataController.Instance.dataResourceIngame.listPrefabTower[0], posTowerMine.position, Quaternion.identity).GetComponent<TowerController>();
        listTowerActiveController.Add(towerMine);
        towerMine.idTower = 0;
        towerMine.Init();
        towerMine.InitWithPlayer(dataController.userController.listTowerUpgrader);

        // init tower kia
        InitTowerEnemy();
    }

    private void InitTowerEnemy()
    {
        // Enemy towers are created only in TOWER mode.
        if (dataLevelDesignCurrent.typeModeCampaign == TypeModeCampaign.TOWER)
        {
            for (int i = 0; i < dataLevelDesignCurrent.listTowerSpawnCharacter.Count; i++)
            {
                DesignTowerSpawnCharacter dataSpawn = dataLevelDesignCurrent.listTowerSpawnCharacter[i];
                GameObject tower = DataController.Instance.dataResourceIngame.listPrefabTower[dataSpawn.indexTower];
                Vector3 posTower = new Vector3(0, 0, 0);

                posTower = posTowerMine.position;
                // Each enemy tower is offset to the right of the player's tower. Example: a
                // distBettwenTower of 2 with distScreen 12.8 places it 25.6 units right.
                posTower.x += dataSpawn.distBettwenTower * distScreen;

                // Each call overwrites the camera's right boundary, so the last tower created sets
                // the final limit at its x plus 2.
                SetZoneCamara(posTower);

                TowerController towerEnemy = Instantiate(tower, posTower, Quaternion.identity).GetComponent<TowerController>();
                listTowerEnemy.Add(towerEnemy);
                // Every enemy tower gets id 1, which SetTowerDie treats as the enemy side.
                towerEnemy.idTower = 1;
                towerEnemy.Init();

                towerEnemy.InitWithDataDesign(dataLevelDesignCurrent.listTowerSpawnCharacter[i], dataLevelDesignCurrent.isCampaignBoss);
            }
            // Only the first enemy tower becomes active at slot 1; the rest wait until SetTowerDie
            // swaps them in.
            listTowerActiveController.Add(listTowerEnemy[0]);
        }
    }

    /// <summary>
    /// Khoi tao gamePlayState
    /// </summary>
    private void InitStateGamePlay()
    {
        stateFSMController = gameObject.AddComponent<GamePlayStateController>();
        stateFSMController.sceneController = this;
        stateFSMController.Init();
    }

    /// <summary>
    /// lang nghe update
    /// </summary>
    private void Update()
    {
        if (!isInit)
            return;

        stateFSMController.UpdateState();
        // check boss 
        if (dataLevelDesignCurrent.isCampaignBoss)
            if (isCheckBossDie && bossController.stateParameter.isDie)
                for (int i = 0; i < listTowerEnemy.Count; i++)
                    listTowerEnemy[i].SetShield(false);
    }

    /// <summary>
    /// check tower bi die
    /// </summary>
    /// <param name="idTower"></param>
    public void SetTowerDie(int idTower)
    {
        if (idTower == 0) // Ally
            EndGame(0);
        else // Enemy
        {
            // Example with three enemy towers: after the first falls the index is 1 and 3 > 1, so
            // tower 1 takes over. After the third falls the index is 3, the check fails and the
            // player wins.
            indexTowerActive++;
            PlayerCampaignController playerCampaign = listPlayerController[1] as PlayerCampaignController;
            if (dataLevelDesignCurrent.listTowerSpawnCharacter.Count > indexTowerActive)
            {
                // The fallen tower is hidden and removed, so the new tower added next lands at
                // index 1 again.
                listTowerActiveController[1].gameObject.SetActive(false);
                listTowerActiveController.Remove(listTowerActiveController[1]);
                listTowerActiveController.Add(listTowerEnemy[indexTowerActive]);
                playerCampaign.ActiveNewTower(dataLevelDesignCurrent.listTowerSpawnCharacter[indexTowerActive].listInfoObj);

                // The player's own characters are retargeted to the new active enemy tower.
                List<BaseCharacterController> otherCharacterController = listPlayerController[0].listCharacter;
                for (int i = 0; i < otherCharacterController.Count; i++)
                    otherCharacterController[i].towerControllerOther = listTowerActiveController[1];

                // AddHp is called with zero on the newly active tower after it has been wired in.
                listTowerActiveController[1].AddHp(0);
            }
            else
                EndGame(1);
        }
    }

    /// <summary>
    /// win or lose
    /// </summary>
    /// <param name="idPlayerLose"></param>
    public override void EndGame(int idPlayerLose)
    {
        // Later calls are ignored. For example, a timeout reaching EndGameOverTime after a tower
        // has already fallen does nothing.
        if (isEndGame)
            return;

        eventGamePlay.SendRequestEndGame();

        // The loser's characters get Win(false) and the other side's get Win(true).
        List<BaseCharacterController> listLoserCharacter = listPlayerController[idPlayerLose].listCharacter;
        for (int i = 0; i < listLoserCharacter.Count; i++)
            listLoserCharacter[i].Win(false);

        if (idPlayerLose == 0)
        {
            List<BaseCharacterController> listWinnerCharacter = listPlayerController[1].listCharacter;
            for (int i = 0; i < listWinnerCharacter.Count; i++)
                listWinnerCharacter[i].Win(true);

            SendEventResultFireBase(TypeResultLevel.LOSE, levelCampaign, levelDiff);
        }
        else
        {
            List<BaseCharacterController> listWinnerCharacter = listPlayerController[0].listCharacter;
            for (int i = 0; i < listWinnerCharacter.Count; i++)
                listWinnerCharacter[i].Win(true);

            SendEventResultFireBase(TypeResultLevel.WIN, levelCampaign, levelDiff);
        }

        for (int i = 0; i < listPlayerController.Count; i++)
            listPlayerController[i].EndGame();

        isEndGame = true;

        //               check minus star
        if (uiBattleController.totalTimeBattle < 30)
            MinusOneStar();

        if (listTowerActiveController[0].hpCurrent < listTowerActiveController[0].hpMax)
            MinusOneStar();

        // The result UI waits timeWaitShowUI seconds, which is 2 unless changed.
        StartCoroutine(WaitShowEndGameUI(idPlayerLose));
    }

    /// <summary>
    /// time delay de hien thi anh tu xuan xuong
    /// </summary>
    /// <param name="idPlayerLose"></param>
    /// <returns></returns>
    IEnumerator WaitShowEndGameUI(int idPlayerLose)
    {
        yield return Yielders.Get(timeWaitShowUI);
        ShowEndGameUI(idPlayerLose);
    }

    /// <summary>
    /// hien thi ket qua
    /// </summary>
    /// <param name="idPlayerLose"></param>
    protected override void ShowEndGameUI(int idPlayerLose)
    {
        // This one key is used both for stored stars and for tracking repeated losses.
        string keyLV = StringHelper.keyLevelId(levelCampaign, levelDiff);

        if (idPlayerLose != 0)
        {
            ProfileUserController userController = dataController.userController;

            // ================= Quest ===================
            // Add Process farming daily
            // ===========================================

            List<bool> allowedGetCards = new List<bool>();
            List<bool> allowedGetEquips = new List<bool>();
            bool firstTime = false;

            // A win clears the repeated-loss tracking.
            PlayerPrefs.SetString("LastLevelLose", string.Empty);

            // The previous best is read before SetStarLevel, so the quest, gem and star checks
            // below compare against the old value.
            int starOfCurrenLevel = userController.GetStarLevel(keyLV);
            userController.AddQuantityItem((int)DailyQuestTypeId.WIN_ANY_LEVEL, 1);                  // Quet test

            //Process task completed
            switch (levelDiff)
            {
                case LevelDifficult.EASY:
                    userController.AddQuantityItem((int)DailyQuestTypeId.CLEAR_NORMAL_LEVEL, 1);
                    if (starOfCurrenLevel != 3 && numberStar == 3)                 // neu dat nhieu sao hon truoc thi mo den task
                    {
                        userController.AddQuantityItem((int)ProcessQuestTypeId.THREE_STAR_NORMAL_LEVEL, 1);                 // completed weakly campaign
                        Debug.Log("Process Quest Added");
                    }

                    break;
                case LevelDifficult.ELITE:
                    userController.AddQuantityItem((int)DailyQuestTypeId.CLEAR_ELITE_LEVEL, 1);
                    if (starOfCurrenLevel != 3 && numberStar == 3)
                        userController.AddQuantityItem((int)ProcessQuestTypeId.THREE_STAR_ELITE_LEVEL, 1);                 // completed weakly campaign
                    break;
            }

            GameMannager.isWillShowAnim = true;

            // The stored stars only ever go up. Example: a stored 3 and a new 2 leaves 3.
            if (starOfCurrenLevel < numberStar)
                userController.SetStarLevel(keyLV, numberStar);

            if (rewarder != null)
            {
                userController.AddCoin(rewarder.quantityCoin);
                userController.AddExp(rewarder.quantityExp);

                firstTime = starOfCurrenLevel == 0;                 // lan dau tien vuot ai
                // Gems are granted only on the first clear, when the stored star count was 0.
                if (firstTime)
                    userController.AddGem(rewarder.quantityDiamond);

                // Each drop rolls on its own; a roll above the item's percent means no grant.
                // Example: a percent of 30 and a roll of 45 adds false. Both bool lists follow the
                // order of listCards and listItems for the win panel.
                for (int i = 0; i < rewarder.listCards.Count; i++)
                {
                    ItemReward item = rewarder.listCards[i];
                    if (Utils.GetRandomPercent() > item.percent)
                        allowedGetCards.Add(false);
                    else
                    {
                        allowedGetCards.Add(true);
                        userController.AddQuantityItem(item.id, item.quantity);
                    }
                }

                for (int i = 0; i < rewarder.listItems.Count; i++)
                {
                    ItemReward item = rewarder.listItems[i];
                    if (Utils.GetRandomPercent() > item.percent)
                        allowedGetEquips.Add(false);
                    else
                    {
                        allowedGetEquips.Add(true);
                        userController.AddQuantityItem(item.id, item.quantity);
                    }
                }
            }

            // co nhan sao nao ko
            bool isNormalNotCleared = false;
            if (levelDiff != LevelDifficult.EASY)
            {
                string keyEasy = StringHelper.keyLevelId(levelCampaign, LevelDifficult.NORMAL);
                isNormalNotCleared = userController.GetStarLevel(keyEasy) == 0;
            }

            // For EASY, isNormalNotCleared stays false, so the next-level flag passed here is
            // true. For other difficulties it depends on whether the NORMAL key has any stored
            // stars.
            uiBattleController.ShowWin(numberStar, rewarder, allowedGetCards, allowedGetEquips, !isNormalNotCleared, firstTime);
        }
        else // lose
        {
            // show UI
            uiBattleController.ShowLose();

            // mo bang khuyen mai
            if (string.Equals(PlayerPrefs.GetString("LastLevelLose"), keyLV))
            {
                dataController.ShowSpeciallOffer();
                PlayerPrefs.SetString("LastLevelLose", string.Empty);
            }
            else
            {
                PlayerPrefs.SetString("LastLevelLose", keyLV);
            }
        }
    }

    /// <summary>
    /// set number start minus when die tower
    /// </summary>
    public void MinusOneStar()
    {
        // EndGame calls this at most twice per match, so a count starting at 3 ends between 1 and
        // 3.
        numberStar -= 1;
    }

    /// <summary>
    /// kiem tra xem show ads khong
    /// </summary>
    /// <returns></returns>
    public bool IsAllowShow()
    {
        // The win counter is incremented and saved on every refusal and reset to 0 when ads are
        // allowed. Example: levelCampaign 2 is below 3, so the result is false and the counter is
        // saved.
        int currentWin = GameMannager.saveNumberWin;
        currentWin++;

        if (levelCampaign < NUMBER_LIMITED_SHOW || currentWin < NUMBER_WIN_SHOW_ADS || !AdmobAds.Instance.IsLoaded())
        {
            GameMannager.saveNumberWin = currentWin;
            return false;
        }

        FunctionHelper.ShowDebugColorRed("Show ads nao ae oi");

        GameMannager.saveNumberWin = 0;
        return true;
    }

    /// <summary>
    /// send event to server
    /// </summary>
    /// <param name="result"></param>
    /// <param name="level"></param>
    /// <param name="typeLevel"></param>
    private void SendEventResultFireBase(TypeResultLevel result, int level, LevelDifficult typeLevel)
    {
        // Example: a win at level 7 with levelDiff ELITE sends "level_win_heroic_7"; any other
        // difficulty uses "easy_".
        string nameEvent = "level_";          // mat dinh lose

        if (result == TypeResultLevel.WIN)
            nameEvent += "win_";
        else
            nameEvent += "lose_";

        if (levelDiff == LevelDifficult.ELITE)
            nameEvent += "heroic_";
        else
            nameEvent += "easy_";

        nameEvent += level.ToString();

        if (result == TypeResultLevel.LOSE)
            Analytics.LogEndGameLose(nameEvent);
        else
            Analytics.LogEndGameWin(nameEvent);

        FunctionHelper.ShowDebugColor("Send Event FireBase", nameEvent);
    }

    private void SendEventCheckUninstall()
    {
        Analytics.SetCurrentLevel(levelCampaign.ToString());
    }

    private void SendDeckCurrent(List<int> listDeck)
    {
        string nameEvent = string.Empty;

        // Each id is prefixed with a space. Example: a deck of [3, 7] gives " 3 7".
        for (int i = 0; i < listDeck.Count; i++)
            nameEvent += " " + listDeck[i].ToString();

        Analytics.LogDeckCurrent(nameEvent);
    }
}
