using System.Collections.Generic;
using Com.LuisPedroFonseca.ProCamera2D;
using DG.Tweening;
using UnityEngine;
using DG.Tweening.Plugins.Options;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

/// <summary>
/// Base match controller. Subclasses fill in the towers, the map, the end-game logic and the result
/// UI.
/// </summary>
public class SceneGameController : MonoBehaviour
{
    public static SceneGameController instance;

    public ProCamera2DNumericBoundaries controllerCamaraZone;
    public Transform posTowerMine;
    public UIBattlerController uiBattleController;                                    // lang nghe su kien
    [HideInInspector] public EventGamePlayManager eventGamePlay;
    public FakeFingerController fakeFingerController;
    public DataController dataController;
    public Transform parentMap;
    [HideInInspector] public ObjectPoolManager poolManager;
    public GameObject objSpawnLevel;
    public bool isTut;

    protected const int NUMBER_PLAYER = 2;                                              // so nguoi tham gia
    protected const int NUMBER_TOWER = 2;
    /// <summary>
    /// The world width of one screen. It is multiplied by the tower distance in the level design.
    /// </summary>
    protected float distScreen = 12.8f;
    protected int timeLongBattle = 180;                                                 // thoi gian cho tran chien
    protected float timeWaitShowUI = 2f;
    public bool isEndGame;

    [HideInInspector] public List<PlayerController> listPlayerController = new List<PlayerController>();  // luu cac nguoi choi de cho vao tower
    public List<GameObject> listObjPlayer = new List<GameObject>();
    [HideInInspector] public List<TowerController> listTowerActiveController = new List<TowerController>();
    public List<TowerController> listTowerEnemy = new List<TowerController>();
    [HideInInspector] public List<int> listAllIDHeroes = new List<int>();                // danh sach tong ID cac hero duoc chon cua ca 2 player

    protected virtual void Start()
    {
        Init();
        // This uses the manager created in Init, so Init must run first.
        EventGamePlayManager.instance.SendBackGameOver = EndGameOverTime;
    }

    /// <summary>
    /// khoi tao cac thanh phan can thiet
    /// </summary>
    public virtual void Init()
    {
        dataController = DataController.Instance;

        instance = this;

        eventGamePlay = gameObject.AddComponent<EventGamePlayManager>();
        eventGamePlay.Init();

        InitTower();
        InitPlayer();                                                                    // khoi tao player

        InitPool();                                                                    // khoi tao vung chua character

        uiBattleController.Init(listPlayerController[0], listPlayerController[0].listIdCardBattle, timeLongBattle);     // test ngoai luong
        fakeFingerController.Init();

        AudioAssistant.instance.PlayMusic("InGame");
    }

    public virtual void InitTower()
    {
    }

    /// <summary>
    /// khoi tao player bao gom mine va Enemy
    /// </summary>
    public virtual void InitPlayer()
    {
        // Slot 0 is always the local player (MineController) and slot 1 the opponent. Other code
        // relies on these index positions.
        for (int i = 0; i < NUMBER_PLAYER; i++)
        {
            if (i == 0)
            {
                MineController mine = listObjPlayer[0].AddComponent<MineController>();
                listPlayerController.Add(mine);
                mine.idPlayer = i;
            }
            else
            {
                PlayerCampaignController campaign = listObjPlayer[1].AddComponent<PlayerCampaignController>();
                listPlayerController.Add(campaign);
                campaign.idPlayer = i;
            }
        }

        // InitStatic runs only after both players are added, so each player can find the other.
        for (int i = 0; i < NUMBER_PLAYER; i++)
            listPlayerController[i].InitStatic(this);
    }

    /// <summary>
    /// Khoi tao pool cho cac nguoi choi (muc dich tao cac vung chua nhan vat tren screen)
    /// </summary>
    public virtual void InitPool()
    {
        // init pool
        poolManager = gameObject.AddComponent<ObjectPoolManager>();
        for (int i = 0; i < NUMBER_PLAYER; i++)
        {
            List<int> idCharacters = listPlayerController[i].listIdCardBattle;
            for (int j = 0; j < idCharacters.Count; j++)
                if (idCharacters[j] != -1 && !listAllIDHeroes.Contains(idCharacters[j]))
                    listAllIDHeroes.Add(idCharacters[j]);
        }

        poolManager.Init(listAllIDHeroes);
    }

    /// <summary>
    /// thiet lap cameraZone
    /// </summary>
    /// <param name="posTowerEnemy"></param>
    protected void SetZoneCamara(Vector3 posTowerEnemy)
    {
        float defaultValueZoneCamera = 2;                 // de bang -3 la vua moi thay tower camera
        // The boundary is set 2 units past the enemy tower, so the camera can show the whole
        // tower.
        controllerCamaraZone.RightBoundary = posTowerEnemy.x + defaultValueZoneCamera;
    }

    /// <summary>
    /// ket thuc game khi het thoi gian
    /// </summary>
    protected virtual void EndGameOverTime()
    {
        if (isEndGame)
            return;

        // A timeout always counts as a loss for the player.
        EndGame(0);
    }

    /// <summary>
    /// ket thuc game
    /// </summary>
    /// <param name="idPlayerLose"></param>
    public virtual void EndGame(int idPlayerLose)
    {
    }

    /// <summary>
    /// show UI end game
    /// </summary>
    /// <param name="idPlayerLose"></param>
    protected virtual void ShowEndGameUI(int idPlayerLose)
    {
    }

    protected virtual void SpawnMap()
    {
        int countMap = dataController.dataResourceIngame.listObjMap.Count;
        // The max is exclusive with integer Random.Range, so every map can be picked. An empty map
        // list would make this index fail.
        int indexMap = UnityEngine.Random.Range(0, countMap);
        Instantiate(dataController.dataResourceIngame.listObjMap[indexMap], parentMap);
    }
}
