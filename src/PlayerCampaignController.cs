/*
 * Drives the campaign opponent from level design data instead of mana. Init collects the distinct
 * hero ids of all towers and hooks StartGame to the start event; StartGame then runs the first
 * tower's waves. Up to 20 SpawnCharacterFollowLevelDesign objects each run one wave against
 * timeCurrentFromSpawnTower, call SpawnCharacter to place each hero, and call GetWaveSpawnNext
 * when their wave ends to take the next unstarted one. ActiveNewTower discards them and starts the
 * next tower's waves with the clock reset.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerCampaignController : PlayerController
{
    /// <summary>
    /// Seconds since the current tower's waves began; spawners compare wave start and end times
    /// against it.
    /// </summary>
    public float timeCurrentFromSpawnTower;

    private int NUMBER_WAVE_OBJ_COMBO = 20;

    private DesignLevelCampaign dataLevelDesign;

    private int indexObjInfoLevel;

    private bool isStartSpawn = false;

    private SceneCampaignController sceneCampaign;

    private List<InfoObjectLevelCampaign> listWaveLevelCampaignCurrent;

    private List<SpawnCharacterFollowLevelDesign> listSpawnCharacter = new List<SpawnCharacterFollowLevelDesign>();

    private float deltalPosMin = -0.2f;
    private float deltalPosMax = 0.2f;

    private bool isPlaySoundStartWave = false;

    protected override void Update()
    {
        // The clock runs only after StartGame has set isStart and called StartSpawnCharacter.
        if (!isStartSpawn || !isStart)
        {
            return;
        }

        timeCurrentFromSpawnTower += Time.deltaTime;
    }

    public override void Init()
    {
        // The scene manager must be a SceneCampaignController, or this cast throws
        // InvalidCastException.
        sceneCampaign = (SceneCampaignController)sceneManager;
        // Heroes appear at the spawn point of the second active tower.
        pointSpawner = sceneManager.listTowerActiveController[1].pointSpawn;

        dataLevelDesign = sceneCampaign.dataLevelDesignCurrent;

        GetListIDCardBattle();

        stateController.Init(this);

        isInit = true;

        EventGamePlayManager.instance.SendRequestStartGame += StartGame;
    }

    public override void StartGame()
    {
        isStart = true;

        StartSpawnCharacter(dataLevelDesign.listTowerSpawnCharacter[0].listInfoObj);
    }

    /// <summary>
    /// Running spawners are stopped and destroyed before the next tower's waves start, so no wave
    /// from the old tower keeps spawning.
    /// </summary>
    public void ActiveNewTower(List<InfoObjectLevelCampaign> listWaveCampaign)
    {
        for (int i = 0; i < listSpawnCharacter.Count; i++)
        {
            listSpawnCharacter[i].StopAll();
            // StopAll runs first because Destroy takes effect only at the end of the frame.
            // Clearing isStart keeps the dying spawner from ending a wave and calling
            // GetWaveSpawnNext in the meantime.
            Destroy(listSpawnCharacter[i].gameObject);
        }

        listSpawnCharacter.Clear();
        pointSpawner = sceneManager.listTowerActiveController[1].pointSpawn;

        // Resetting the clock makes the new waves' start times count from this moment.
        timeCurrentFromSpawnTower = 0;

        StartSpawnCharacter(listWaveCampaign);
    }

    /// <summary>
    /// Bat dau khoi tao character spawn succession
    /// </summary>
    private void StartSpawnCharacter(List<InfoObjectLevelCampaign> listWaveLevelCampaign)
    {
        isStartSpawn = true;

        listWaveLevelCampaignCurrent = listWaveLevelCampaign;

        // The limit is lowered for this tower only; a later tower with more waves gets up to
        // NUMBER_WAVE_OBJ_COMBO spawners again.
        int numberWaveObj = NUMBER_WAVE_OBJ_COMBO;
        if (listWaveLevelCampaignCurrent.Count < numberWaveObj)
        {
            numberWaveObj = listWaveLevelCampaignCurrent.Count;
        }

        // The first numberWaveObj waves start right away; indexObjInfoLevel points to the first
        // wave not yet handed out.
        indexObjInfoLevel = numberWaveObj;

        for (int i = 0; i < numberWaveObj; i++)
        {
            var objSpawn = Object.Instantiate(sceneManager.objSpawnLevel);
            var spawnScript = objSpawn.GetComponent<SpawnCharacterFollowLevelDesign>();
            listSpawnCharacter.Add(spawnScript);
            // New spawner objects are created on every call, including each new tower; the old
            // ones were destroyed in ActiveNewTower.
            spawnScript.InitSpawn(listWaveLevelCampaignCurrent[i], this, i);
        }
    }

    /// <summary>
    /// Called by the spawner at list position index when its wave ends; that spawner gets the next
    /// unstarted wave. With 25 waves, spawners 0 to 19 start waves 0 to 19, the first to finish
    /// takes wave 20, and once wave 24 is handed out, finished spawners stay idle. The -1 passed
    /// along is ignored, because a spawner keeps its first index.
    /// </summary>
    public void GetWaveSpawnNext(int index)
    {
        if (indexObjInfoLevel >= listWaveLevelCampaignCurrent.Count)
        {
            return;
        }

        listSpawnCharacter[index].InitSpawn(
            listWaveLevelCampaignCurrent[indexObjInfoLevel],
            this,
            -1);

        indexObjInfoLevel++;
    }

    public void SpawnCharacter(int idHeroes, InfoCharacterLevelCampaign infoCharacter)
    {
        if (isEndgame)
        {
            return;
        }

        // This flag is never cleared in this class, so the sound plays once per controller.
        if (!isPlaySoundStartWave)
        {
            isPlaySoundStartWave = true;
            AudioAssistant.Shot(StringHelper.SOUND_START_WAVE);
        }

        tempVector3 = pointSpawner.position;
        var deltaPos = Random.Range(deltalPosMin, deltalPosMax);
        tempVector3.x += deltaPos;

        BaseCharacterController character = ObjectPoolManager.instance.SpawnCharacter(idHeroes);

        character.mtrans.position = tempVector3;
        character.mGameObj.SetActive(true);
        character.Init(this, infoCharacter);
        // Campaign units attack on their own, unlike the manual-attack units from MineController.
        character.stateParameter.isAttackAuto = true;

        listCharacter.Add(character);

        // On a boss level every spawned character is stored as the boss, so the last one spawned
        // is the one watched.
        if (dataLevelDesign.isCampaignBoss)
        {
            var scene = (SceneCampaignController)sceneManager;

            scene.bossController = character;

            scene.isCheckBossDie = true;
        }
    }

    /// <summary>
    /// Builds listIdCardBattle from each distinct hero id across all towers and waves, in
    /// first-seen order.
    /// </summary>
    private void GetListIDCardBattle()
    {
        listIdCardBattle = new List<int>();

        for (int i = 0; i < dataLevelDesign.listTowerSpawnCharacter.Count; i++)
        {
            DesignTowerSpawnCharacter towerSpawnCharacter = dataLevelDesign.listTowerSpawnCharacter[i];

            for (int j = 0; j < towerSpawnCharacter.listInfoObj.Count; j++)
            {
                InfoObjectLevelCampaign objInfo = towerSpawnCharacter.listInfoObj[j];

                for (int k = 0; k < objInfo.listCharacter.Count; k++)
                {
                    int idHeroes = (int)objInfo.listCharacter[k].idHeores;

                    if (listIdCardBattle.Contains(idHeroes))
                    {
                        continue;
                    }

                    listIdCardBattle.Add(idHeroes);
                }
            }
        }
    }
}
