using System.Collections.Generic;
using Com.LuisPedroFonseca.ProCamera2D;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// "01 SceneGamePlay": the campaign match (SceneCampaignController), its HUD (UIBattlerController
/// with cards, mana, timer, tower bars, tower skill, damage numbers, pause, result and tutorial
/// prefabs), the tap finger, the map with its ground, and the heroes' prefabs in the pools.
/// </summary>
public static class GamePlayScene
{
    /// <summary>
    /// The ground line: the player's tower stands on it, and the ground box is centred half a unit
    /// below it.
    /// </summary>
    const float GROUND_Y = -2.5f;

    public static void Build()
    {
        CommonScene.AddEverywhere();
        // Hero prefabs are registered before the HUD and scene objects are built.
        HeroPrefabs.RegisterAll();
        UIBattlerController hud = BuildHud();

        GameObject root = new GameObject("SceneCampaign");
        SceneCampaignController scene = root.AddComponent<SceneCampaignController>();
        scene.uiBattleController = hud;
        scene.dataLevelsDesign = Resources.Load<DataLevelDesignController>("Data/LevelDesign");
        scene.controllerCamaraZone = new GameObject("CameraZone").AddComponent<ProCamera2DNumericBoundaries>();
        scene.posTowerMine = LobbyPanels.Node(root.transform, "PosTowerMine").transform;
        // The player's tower sits at x = -4.5 on the ground line, right of the left limit at -6.4.
        scene.posTowerMine.position = new Vector3(-4.5f, GROUND_Y, 0f);
        scene.parentMap = LobbyPanels.Node(root.transform, "Map").transform;
        scene.objSpawnLevel = EngineHost.NewPrefab("WaveSpawner", typeof(SpawnCharacterFollowLevelDesign));
        // Index 0 is the player's object and 1 the enemy's, matching side 0 and side 1 in
        // BattlePrefabs.
        scene.listObjPlayer = new List<GameObject> { LobbyPanels.Node(root.transform, "PlayerMine"), LobbyPanels.Node(root.transform, "PlayerEnemy") };

        GameObject finger = new GameObject("FakeFinger", typeof(BoxCollider2D), typeof(FakeFingerController));
        // A trigger reports overlaps without pushing the bodies it touches.
        finger.GetComponent<BoxCollider2D>().isTrigger = true;
        finger.GetComponent<BoxCollider2D>().size = new Vector2(0.6f, 0.6f);
        scene.fakeFingerController = finger.GetComponent<FakeFingerController>();

        MapController map = EngineHost.FillFields(scene.parentMap.gameObject.AddComponent<MapController>());
        map.boxBottomLimited.name = "Ground";
        // The ground is marked by the platform tag, and the map's lower limit box doubles as the
        // ground.
        map.boxBottomLimited.tag = StringHelper.TAG_FLATFORM;
        map.boxBottomLimited.transform.position = new Vector3(0f, GROUND_Y - 0.5f, 0f);
        map.leftLimited.position = new Vector3(-6.4f, 0f, 0f);
        scene.mapController = map;
    }

    static T Ui<T>(string name, Transform parent) where T : Component
    {
        return CommonScene.Node(name, parent, typeof(T)).GetComponent<T>();
    }

    static Sprite Icon(string name) { return new Sprite { name = name }; }

    static UIBattlerController BuildHud()
    {
        GameObject canvas = CommonScene.NewCanvas("BattleHUD", null).gameObject;
        Transform t = canvas.transform;
        Ui<RectTransform>("GameplayLayer", t);
        UIBattlerController hud = canvas.AddComponent<UIBattlerController>();
        Material gray = new Material { name = "Gray" };

        GameObject card = EngineHost.NewPrefab("Card", typeof(RectTransform), typeof(CanvasGroup), typeof(Image), typeof(Button), typeof(UIElementCardBattle));
        UIElementCardBattle cardUi = card.GetComponent<UIElementCardBattle>();
        cardUi.btSpawnHeroes = card.GetComponent<Button>();
        // FillFields returns the card component, so materialGray is set on the same object in one
        // statement.
        EngineHost.FillFields(cardUi).materialGray = gray;
        cardUi.spriteNoCardImg = Icon("no_card");
        hud.objElementCardBattle = card;
        hud.transParentCard = Ui<RectTransform>("Cards", t);
        TapNames.On(hud.transParentCard, 1);

        ManaController mana = EngineHost.FillFields(Ui<ManaController>("Mana", t));
        mana.btUpManaMax.name = "UpgradeMana";
        mana.objNoteUpgrade.name = "UpgradeNote";
        mana.materialGray = gray;
        hud.uiManaController = mana;
        hud.txtCountDownTimer = Ui<Text>("Timer", t);

        // Mine first, then enemy: the list index follows the side numbers 0 and 1.
        string[] bars = { "TowerBarMine", "TowerBarEnemy" };
        foreach (string bar in bars)
            hud.listElementInfoPlayer.Add(EngineHost.FillFields(Ui<UIElementInfoPlayer>(bar, t)));

        UIMagicSkill skill = Ui<UIMagicSkill>("TowerSkillPanel", t);
        skill.btSkill = CommonScene.NewButton("TowerSkill", skill.transform, "技能");
        EngineHost.FillFields(skill);
        // Icons and effects are parallel: fire, recovery and charge at indices 0, 1 and 2 in both
        // arrays.
        skill.listIconSkill = new[] { Icon("skill_fire"), Icon("skill_recovery"), Icon("skill_charge") };
        skill.listFx = new[] { LobbyPanels.Node(skill.transform, "FxFire"), LobbyPanels.Node(skill.transform, "FxRecovery"), LobbyPanels.Node(skill.transform, "FxCharge") };
        hud.uiMagicSkillController = skill;

        UIShowTakeHpController damage = Ui<UIShowTakeHpController>("DamageNumbers", t);
        GameObject number = EngineHost.NewPrefab("DamageNumber", typeof(RectTransform), typeof(Text), typeof(ElementShowTakeHP));
        number.GetComponent<ElementShowTakeHP>().txtHp = number.GetComponent<Text>();
        damage.objPrefabText = number;
        damage.listColorTakeDamage = new List<Color> { Color.white, Color.red };
        hud.uiShowTakeDamage = damage;

        hud.objMaskInGame = Ui<Image>("InGameMask", t).gameObject;
        // The in-game mask and the win button start hidden.
        hud.objMaskInGame.SetActive(false);
        hud.btnPause = CommonScene.NewButton("Pause", t, "暂停");
        hud.btWinLevel = CommonScene.NewButton("WinLevel", t, "Win");
        hud.btWinLevel.gameObject.SetActive(false);
        // The pause manager gets the pause button's own image, so it can swap it between pause_on
        // and pause_off.
        CommonScene.Set(hud, "pauserManager", BuildPause(t, hud.btnPause.GetComponent<Image>()));
        CommonScene.Set(hud, "overControllerPrefab", BuildGameOver());
        hud.objCanvasTutorial = BuildTutorial();
        return hud;
    }

    static PauseManager BuildPause(Transform parent, Image imgPause)
    {
        GameObject panel = Ui<RectTransform>("PausePanel", parent).gameObject;
        panel.AddComponent<BackObj>();
        PauseManager pause = panel.AddComponent<PauseManager>();
        CommonScene.Set(pause, "btnQuit", CommonScene.NewButton("PauseQuit", panel.transform, "退出"));
        CommonScene.Set(pause, "btnResume", CommonScene.NewButton("PauseResume", panel.transform, "继续"));
        CommonScene.Set(pause, "btnRetry", CommonScene.NewButton("PauseRetry", panel.transform, "重试"));
        CommonScene.Set(pause, "sldSFX", Ui<Slider>("SfxVolume", panel.transform));
        CommonScene.Set(pause, "sldSound", Ui<Slider>("MusicVolume", panel.transform));
        CommonScene.Set(pause, "imgPause", imgPause);
        CommonScene.Set(pause, "sprPauseOn", Icon("pause_on"));
        CommonScene.Set(pause, "sprPauseOff", Icon("pause_off"));
        // The panel is hidden after all its fields are set; it also carries a BackObj.
        panel.SetActive(false);
        return pause;
    }

    static GameOverController BuildGameOver()
    {
        GameObject root = EngineHost.NewPrefab("GameOver", typeof(RectTransform), typeof(GameOverView), typeof(GameOverController));
        GameOverView view = root.GetComponent<GameOverView>();
        Transform win = Ui<RectTransform>("WinPanel", root.transform);
        Transform lose = Ui<RectTransform>("LosePanel", root.transform);
        CanvasGroup info = Ui<CanvasGroup>("WinInfo", win);
        Transform nextGroup = Ui<RectTransform>("NextGroup", info.transform);
        Button restart = CommonScene.NewButton("Restart", info.transform, "重新开始");
        // Three stars, three animations and three names in listString, matched by index.
        GameObject[] stars = new GameObject[3];
        Animation[] starAnims = new Animation[3];
        for (int i = 0; i < 3; i++)
        {
            starAnims[i] = Ui<Animation>("Star" + (i + 1), win);
            stars[i] = starAnims[i].gameObject;
        }
        GameObject reward = EngineHost.NewPrefab("RewardItem", typeof(RectTransform), typeof(RewardItemElement));
        EngineHost.FillFields(reward.GetComponent<RewardItemElement>());
        object[] fields =
        {
            "objWin", win.gameObject, "objLose", lose.gameObject, "btnNext", CommonScene.NewButton("Next", nextGroup, "下一关"),
            "btnRestart", restart, "btnMenu", CommonScene.NewButton("Menu", info.transform, "主菜单"),
            "btnQuit", CommonScene.NewButton("LoseMenu", lose, "主菜单"), "btnPlayAgain", CommonScene.NewButton("PlayAgain", lose, "再来一次"),
            "txtCoin", Ui<Text>("Coin", info.transform), "txtExp", Ui<Text>("Exp", info.transform),
            "txtGem", Ui<Text>("Gem", info.transform), "elementReward", reward.GetComponent<RewardItemElement>(),
            "transElementParent", Ui<RectTransform>("Rewards", info.transform), "starListObject", stars,
            "listAnimationStar", starAnims, "listString", new[] { "star1", "star2", "star3" },
            "skeletonGraphicWin", CommonScene.Banner("WinBanner", win), "skeletonGraphicLose", CommonScene.Banner("LoseBanner", lose),
            "startWinTrans", Ui<RectTransform>("WinStart", root.transform), "endAnim", Ui<RectTransform>("WinEnd", root.transform),
            "canvasGroupInformation", info, "winBoomEffect", Ui<RectTransform>("WinBoom", win).gameObject,
            "loseBoomEffect", Ui<RectTransform>("LoseBoom", lose).gameObject
        };
        // fields holds name and value pairs, so it must keep an even length.
        for (int i = 0; i < fields.Length; i += 2)
            CommonScene.Set(view, (string)fields[i], fields[i + 1]);
        // Returns the controller on the GameOver prefab root; the HUD keeps it as its
        // overControllerPrefab.
        return root.GetComponent<GameOverController>();
    }

    static GameObject BuildTutorial()
    {
        GameObject root = EngineHost.NewPrefab("TutorialCanvas", typeof(RectTransform), typeof(Canvas), typeof(UITutorialLevel0));
        UITutorialLevel0 tut = root.GetComponent<UITutorialLevel0>();
        tut.canvasUI = root.GetComponent<Canvas>();
        tut.btTutorial = CommonScene.NewButton("TutorialNext", root.transform, "继续");
        tut.objNPC = Ui<RectTransform>("NPC", root.transform).gameObject;
        tut.objTxt = Ui<RectTransform>("NPCBubble", tut.objNPC.transform).gameObject;
        tut.txtNPC = Ui<Text>("NPCText", tut.objTxt.transform);
        tut.objHand = Ui<RectTransform>("Hand", root.transform).gameObject;
        tut.iconHand = Ui<Canvas>("HandIcon", tut.objHand.transform).gameObject;
        // FillFields runs after the hand-set fields above are in place.
        EngineHost.FillFields(tut);
        return root;
    }
}
