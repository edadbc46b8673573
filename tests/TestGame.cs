using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Starts the game as the host does, on a settings file of the test's own, and waits for what a
/// person would wait for.
/// </summary>
public static class TestGame
{
    static string prefsFile;

    /// <summary>Fresh settings file, the game's scenes, the first scene; with tutorialDone the boot
    /// goes on to the main menu, else to the tutorial battle. Returns once that scene runs.</summary>
    public static void Start(bool tutorialDone = true)
    {
        if (prefsFile != null)
        {
            File.Delete(prefsFile);
        }
        prefsFile = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N") + ".json");
        Open();
        if (tutorialDone)
        {
            PlayerPrefs.SetInt("tutorialLevel0", 1);
        }
        EngineHost.Start(GameScenes.First);
        WaitForScene(tutorialDone ? GameMannager.nameSceneStart : GameMannager.nameSceneGamePlay);
    }

    /// <summary>Starts the program again on the same settings file, as a second run of the host
    /// does; returns once the scene the saved tutorial flag picks runs.</summary>
    public static void Restart()
    {
        Open();
        EngineHost.Start(GameScenes.First);
        WaitForScene(PlayerPrefManager.IsFirstTimePlay() ? GameMannager.nameSceneGamePlay : GameMannager.nameSceneStart);
    }

    static void Open()
    {
        EngineHost.Reset(prefsFile);
        // Statics outlive the objects that set them: the destroyed DataController of the last run
        // would still take the level-up rewards.
        DataController.OnlevelUp = null;
        GameMannager.isWillShowAnim = false;
        UnityEngine.Random.InitState(1);
        GameScenes.RegisterAll();
    }

    /// <summary>Closes the popups a new day opens over the lobby (logins, offer) with the back key,
    /// as a person does before going on.</summary>
    public static void ClosePopups()
    {
        for (int i = 0; i < 10 && BackObj.IsAnyPopUpOpen(); i++)
        {
            EngineHost.Back();
        }
    }

    public static void WaitForScene(string name, float maxSeconds = 30f)
    {
        WaitUntil(() => EngineHost.ActiveScene == name, maxSeconds);
        EngineHost.Step(2);
    }

    public static void WaitUntil(Func<bool> condition, float maxSeconds = 30f)
    {
        int frames = (int)(maxSeconds * 60);
        for (int i = 0; i < frames && !condition(); i++)
        {
            EngineHost.Step();
        }
        if (!condition())
        {
            throw new TimeoutException("condition not met within " + maxSeconds + " s; scene " + EngineHost.ActiveScene);
        }
    }

    public static void Tap(string name)
    {
        if (!EngineHost.Tap(name))
        {
            throw new InvalidOperationException("nothing to tap named " + name + "\n" + EngineHost.Screen());
        }
        EngineHost.Step();
    }

    /// <summary>Whether an object of that name is there and active in the hierarchy.</summary>
    public static bool Shown(string name)
    {
        GameObject go = EngineHost.FindAny(name);
        return go != null && go.activeInHierarchy;
    }

    public static string TextOf(string name)
    {
        return EngineHost.FindAny(name).GetComponent<Text>().text;
    }

    public static ProfileUserController Profile
    {
        get { return DataController.Instance.userController; }
    }

    /// <summary>Sets the level as the ready panel does and loads the battle through the loading scene;
    /// returns once the battle runs.</summary>
    public static SceneCampaignController LoadLevel(int level, LevelDifficult diff = LevelDifficult.NORMAL)
    {
        GameMannager.currentLevelReward = Level(level).GetReward(diff);
        GameMannager.currentLevelCampaignId = level;
        GameMannager.levelDifficult = diff;
        GameMannager.LoadSceneWithLoading(GameMannager.nameSceneGamePlay);
        WaitForScene(GameMannager.nameSceneGamePlay);
        return (SceneCampaignController)SceneGameController.instance;
    }

    public static LevelCampaign Level(int id)
    {
        return DataController.Instance.shopdataController.GetChapterByIdLvl(id).GetLvlById(id);
    }

    /// <summary>The battle's side i: 0 the player's, 1 the enemy's.</summary>
    public static PlayerController Side(int i) { return SceneGameController.instance.listPlayerController[i]; }
}
