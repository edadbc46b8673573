/*
 * Runs one campaign wave at a time against the owner's timeCurrentFromSpawnTower clock. InitSpawn
 * schedules the first spawn at the wave's start time. When the wave has more than one spawn, a
 * chain of coroutines repeats it every disTimeSpawn seconds. Update stops everything once the
 * clock passes the wave's end time and asks the owner for the next wave. Each spawn places one,
 * all or a random subset of the wave's characters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnCharacterFollowLevelDesign : MonoBehaviour
{
    private int index;

    /// <summary>
    /// Wave end times are capped at this many seconds of the tower clock.
    /// </summary>
    private float timeLongCampaign = 180;

    private InfoObjectLevelCampaign infoObjLevelSpawn;

    private PlayerCampaignController playerController;

    private float timeStart = 0;

    private float timeEnd = 0;

    private float timeRepeat = 0;

    private bool isRepeat = false;

    /// <summary>
    /// Holds the latest coroutine, so a new InitSpawn can stop the one still pending.
    /// </summary>
    private IEnumerator ieSpawnCharacter = null;

    private List<int> listIndexHeroes = new List<int>();

    public bool isStart = false;

    public void InitSpawn(InfoObjectLevelCampaign infoObjSpawn, PlayerCampaignController playerController, int index)
    {
        if (ieSpawnCharacter != null)
        {
            StopCoroutine(ieSpawnCharacter);
        }

        infoObjLevelSpawn = infoObjSpawn;

        // Only the first call sets the owner and index; later calls from GetWaveSpawnNext pass -1,
        // which this check ignores.
        if (this.playerController == null)
        {
            this.playerController = playerController;
            this.index = index;
        }

        timeStart = infoObjSpawn.timeStartSpawn;
        // The end time uses the designed start, before the start is moved forward below. Example:
        // start 5, quantity 4 and gap 3 give an end of 14.1. If the clock already reads 10, the
        // first spawn is immediate and the next comes at 13, so only two of the four spawns
        // happen.
        timeEnd = GetTimeEndSpawn(infoObjSpawn);

        if (timeEnd > timeLongCampaign)
        {
            timeEnd = timeLongCampaign;
        }

        // A start time already reached spawns at once; otherwise the wait is the remaining
        // difference.
        if (timeStart <= playerController.timeCurrentFromSpawnTower)
        {
            timeStart = playerController.timeCurrentFromSpawnTower;
            ieSpawnCharacter = SpawnFisrt(0);
            StartCoroutine(ieSpawnCharacter);
        }
        else
        {
            ieSpawnCharacter = SpawnFisrt(timeStart - playerController.timeCurrentFromSpawnTower);
            StartCoroutine(ieSpawnCharacter);
        }

        // isRepeat and timeRepeat are set after StartCoroutine; this still works because
        // SpawnFisrt yields before reading them.
        isRepeat = IsRepeat(infoObjSpawn);

        if (isRepeat)
        {
            timeRepeat = infoObjSpawn.disTimeSpawn;
        }

        isStart = true;
    }

    /// <summary>
    /// Gets the time end spawn.
    /// </summary>
    /// <returns>The time end spawn.</returns>
    /// <param name="infoObjSpawn">Info object spawn.</param>
    private float GetTimeEndSpawn(InfoObjectLevelCampaign infoObjSpawn)
    {
        // Reads the gap from the infoObjLevelSpawn field, which InitSpawn assigns before calling
        // this. The extra 0.1 keeps the end just past the last planned spawn: with start 5,
        // quantity 4 and gap 3, spawns fall at 5, 8, 11 and 14, and the end is 14.1.
        return infoObjSpawn.timeStartSpawn + (infoObjSpawn.quantityCharacterSpawn - 1) * infoObjLevelSpawn.disTimeSpawn + 0.1f;
    }

    private void Update()
    {
        if (!isStart)
        {
            return;
        }

        // Waves end by time, not by count; StopAllCoroutines cancels the pending repeat before the
        // next wave is requested.
        if (timeEnd < playerController.timeCurrentFromSpawnTower)
        {
            StopAllCoroutines();
            isStart = false;
            ChangeNextStateSpawn();
        }
    }

    /// <summary>
    /// Change the state spawn to next objLevel
    /// </summary>
    private void ChangeNextStateSpawn()
    {
        playerController.GetWaveSpawnNext(index);
    }

    private IEnumerator SpawnFisrt(float timeWait)
    {
        yield return Yielders.Get(timeWait);

        Spawn(infoObjLevelSpawn);
        if (isRepeat)
        {
            ieSpawnCharacter = SpawnRepeat(timeRepeat);
            StartCoroutine(ieSpawnCharacter);
        }
    }

    private IEnumerator SpawnRepeat(float timeWait)
    {
        yield return Yielders.Get(timeWait);

        Spawn(infoObjLevelSpawn);

        // Each run starts and stores the next one, so the chain repeats every timeWait seconds
        // until InitSpawn, Update or StopAll stops it.
        ieSpawnCharacter = SpawnRepeat(timeWait);
        StartCoroutine(ieSpawnCharacter);
    }

    private void Spawn(InfoObjectLevelCampaign infoObjSpawn)
    {
        int count = infoObjSpawn.listCharacter.Count;
        int spawnImmediate = infoObjSpawn.numberSpawnHeroesImmediate;

        // numberSpawnHeroesImmediate selects the mode. A value of 1 spawns one random entry, the
        // full count spawns every entry in order, and any other value spawns that many distinct
        // random entries.
        if (spawnImmediate == 1)
        {
            FunctionHelper.ShowDebugColor(infoObjSpawn.listCharacter.Count, "count Info");
            int index = UnityEngine.Random.Range(0, infoObjSpawn.listCharacter.Count);
            FunctionHelper.ShowDebugColor(index, "Index Info heroes in list");
            playerController.SpawnCharacter((int)infoObjSpawn.listCharacter[index].idHeores, infoObjSpawn.listCharacter[index]);
        }
        else
        {
            if (spawnImmediate == count)
            {
                for (int i = 0; i < count; i++)
                {
                    playerController.SpawnCharacter((int)infoObjSpawn.listCharacter[i].idHeores, infoObjSpawn.listCharacter[i]);
                }
            }
            else
            {
                listIndexHeroes.Clear();

                for (int j = 0; j < infoObjLevelSpawn.listCharacter.Count; j++)
                {
                    listIndexHeroes.Add(j);
                }

                // Example: with 5 entries and 3 to spawn, indices come from 0 to 4 and each is
                // used at most once. The int overload of Random.Range excludes its upper bound. A
                // value of 0 or less spawns nothing.
                for (int i = 0; i < spawnImmediate; i++)
                {
                    // The pick is a hero index still left in listIndexHeroes, removed by value
                    // afterwards, so no hero is picked twice.
                    int index = listIndexHeroes[UnityEngine.Random.Range(0, listIndexHeroes.Count)];
                    playerController.SpawnCharacter((int)infoObjSpawn.listCharacter[index].idHeores, infoObjSpawn.listCharacter[index]);
                    listIndexHeroes.Remove(index);
                }
            }
        }
    }

    private bool IsRepeat(InfoObjectLevelCampaign objLevel)
    {
        bool isRepeat = false;

        // Repeating needs both a positive gap and more than one spawn; otherwise the wave spawns
        // once.
        if (objLevel.disTimeSpawn > 0 && objLevel.quantityCharacterSpawn > 1)
        {
            isRepeat = true;
        }

        return isRepeat;
    }

    public void StopAll()
    {
        isStart = false;
        StopAllCoroutines();
    }
}
