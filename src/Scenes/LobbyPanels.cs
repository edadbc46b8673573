/*
 * Builds the lobby's UI hierarchies in code. Small helpers make named child objects, labels and
 * buttons, and LevelSelect uses them to assemble the campaign map prefab. LevelSelect puts four
 * view and controller components on one root and builds three hidden popups under it: the chapter
 * book, the ready panel and the raid panel. It hands each child object or list element prefab to
 * the matching component by field name through CommonScene.Set. Each view's named fields are set
 * before EngineHost.FillFields is called on it. MainMenuScene reuses Node, Add, Label and Btn.
 */
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The lobby's campaign map prefab (map, chapter book, ready panel, raid panel and their list
/// elements) and the small shapes the lobby and battle builders repeat.
/// </summary>
public static class LobbyPanels
{
    public static GameObject Node(Transform parent, string name, bool active = true)
    {
        // SetParent with worldPositionStays false keeps the new object at local zero under parent,
        // so callers set localPosition afterwards when they want an offset.
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent, false);
        // Passing active false creates the object hidden, which is how Popup makes each panel
        // start closed.
        go.SetActive(active);
        return go;
    }

    public static T Add<T>(Transform parent, string name, bool active = true) where T : Component
    {
        // Returns the added component rather than the object; callers reach the object through its
        // gameObject.
        return Node(parent, name, active).AddComponent<T>();
    }

    public static Text Label(Transform parent, string name, string text, bool active = true)
    {
        Text t = Add<Text>(parent, name, active);
        t.text = text;
        return t;
    }

    /// <summary>A Button with its caption on the same object; target.method is a persistent listener.</summary>
    public static Button Btn(Transform parent, string name, string caption, UnityEngine.Object target = null, string method = null)
    {
        Button b = Add<Button>(parent, name);
        b.gameObject.AddComponent<Text>().text = caption;
        // With no target the button gets no persistent listener, as for the book's Prev, Next,
        // Play and Raid buttons.
        if (target != null) b.onClick.AddPersistentListener(target, method);
        return b;
    }

    /// <summary>A panel that the back key and its close button hide.</summary>
    static GameObject Popup(Transform parent, string name, string closeName)
    {
        GameObject go = Node(parent, name, false);
        // The BackObj is added to the panel itself, so the close button's Hide target is the same
        // object it closes.
        Btn(go.transform, closeName, "关闭", go.AddComponent<BackObj>(), "Hide");
        return go;
    }

    /// <summary>
    /// The campaign map: LevelSelectController, LevelSelectView, LevelReadyView and
    /// LevelSelectRaidView on one object, with the chapter book, ready and raid panels.
    /// </summary>
    public static GameObject LevelSelect()
    {
        // The root's BackObj is the Hide target of the CloseMap button below; each popup carries
        // its own BackObj.
        GameObject root = EngineHost.NewPrefab("LevelSelect", typeof(LevelSelectController), typeof(LevelSelectView),
            typeof(LevelReadyView), typeof(LevelSelectRaidView), typeof(BackObj));
        Transform r = root.transform;
        Btn(r, "CloseMap", "返回", root.GetComponent<BackObj>(), "Hide");

        LevelSelectView view = root.GetComponent<LevelSelectView>();
        Transform chapters = Node(r, "Chapters").transform;
        // Nine chapter slots sit on a radius-4 arc, 0.7 radians apart: slot 1 at (4, 0), slot 2 at
        // about (3.06, 2.58), and slot 9 at 5.6 radians, just short of a full turn.
        for (int i = 0; i < 9; i++)
        {
            Node(chapters, "ChapterSlot" + (i + 1)).transform.localPosition = new Vector3(4f * Mathf.Cos(i * 0.7f), 4f * Mathf.Sin(i * 0.7f), 0f);
        }
        CommonScene.Set(view, "chapterPanel", chapters);
        TapNames.On(chapters, 1);
        GameObject book = Popup(r, "Book", "CloseBook");
        Transform b = book.transform;
        // Both mode toggles join this ToggleGroup on the book, so Normal and Elite are exclusive
        // choices.
        ToggleGroup modes = book.AddComponent<ToggleGroup>();
        CommonScene.Set(view, "bookObj", book);
        CommonScene.Set(view, "chapterName", Label(b, "ChapterName", ""));
        CommonScene.Set(view, "storyImg", Add<Image>(b, "Story"));
        CommonScene.Set(view, "storyText", Label(b, "StoryText", ""));
        CommonScene.Set(view, "toggNormal", Mode(b, "Normal", "普通", modes));
        CommonScene.Set(view, "toggElite", Mode(b, "Elite", "精英", modes));
        CommonScene.Set(view, "previousBtn", Btn(b, "Prev", "上一章"));
        CommonScene.Set(view, "nextBtn", Btn(b, "Next", "下一章"));
        CommonScene.Set(view, "levelPanel", TapNames.On(Node(b, "Levels").transform, 1).transform);
        CommonScene.Set(view, "glowFocus", Label(b, "Focus", "<<").gameObject);
        CommonScene.Set(view, "expReward", Label(b, "RewardExp", ""));
        CommonScene.Set(view, "coinReward", Label(b, "RewardCoin", ""));
        // The gem label is a child of its own row, giving the view separate handles for the row
        // (objectGem) and the text (gemReward).
        GameObject gem = Node(b, "RewardGemRow");
        CommonScene.Set(view, "objectGem", gem);
        CommonScene.Set(view, "gemReward", Label(gem.transform, "RewardGem", ""));
        CommonScene.Set(view, "rewardPanel", Node(b, "Rewards").transform);
        CommonScene.Set(view, "playBtn", Btn(b, "Play", "出战"));
        CommonScene.Set(view, "btnRaid", Btn(b, "Raid", "扫荡"));
        // The chapter, level and reward elements are standalone prefabs from EngineHost.NewPrefab,
        // not children of the map.
        CommonScene.Set(view, "chapterElement", ChapterElement());
        CommonScene.Set(view, "levelElement", LevelElement());
        CommonScene.Set(view, "rewardElement", EngineHost.FillFields(EngineHost.NewPrefab("Reward", typeof(RewardElement)).GetComponent<RewardElement>()));
        EngineHost.FillFields(view);

        LevelReadyView ready = root.GetComponent<LevelReadyView>();
        Transform p = Popup(r, "ReadyPanel", "CloseReady").transform;
        CommonScene.Set(ready, "readyGameObject", p.gameObject);
        CommonScene.Set(ready, "parentCard", Node(p, "Crew").transform);
        List<Button> decks = new List<Button>();
        List<GameObject> marks = new List<GameObject>();
        // Decks run from 1 to NUMBER_CREW inclusive, and listDecks and listImageDeck are filled in
        // step, so index 0 in both is Deck1 and its tick mark, which is parented under that deck
        // button.
        for (int i = 1; i <= ProfileUserController.NUMBER_CREW; i++)
        {
            Button deck = Btn(p, "Deck" + i, "队伍" + i);
            decks.Add(deck);
            marks.Add(Label(deck.transform, "Deck" + i + "Chosen", "✓").gameObject);
        }
        CommonScene.Set(ready, "listDecks", decks);
        CommonScene.Set(ready, "listImageDeck", marks);
        CommonScene.Set(ready, "parentSkill", TapNames.On(Node(p, "Skills").transform, 1).transform);
        CommonScene.Set(ready, "btnStart", Btn(p, "Start", "开始"));
        CommonScene.Set(ready, "imgAvatar", EngineHost.NewPrefab("Hero", typeof(Image)).GetComponent<Image>());
        CommonScene.Set(ready, "btnChooseSkill", SkillButton());
        EngineHost.FillFields(ready);

        LevelSelectRaidView raid = root.GetComponent<LevelSelectRaidView>();
        Transform q = Popup(r, "RaidPanel", "CloseRaid").transform;
        CommonScene.Set(raid, "raidObject", q.gameObject);
        CommonScene.Set(raid, "txtCoinBonus", Label(q, "RaidCoin", ""));
        CommonScene.Set(raid, "txtExpBonus", Label(q, "RaidExp", ""));
        CommonScene.Set(raid, "txtStaminaCost", Label(q, "RaidStamina", ""));
        CommonScene.Set(raid, "transElementParent", Node(q, "RaidDrops").transform);
        CommonScene.Set(raid, "btnRaid", Btn(q, "RaidAgain", "再次扫荡"));
        // The raid banner is a Spine SkeletonGraphic whose data loads from the Resources path
        // Spine/UiBanner; if that asset is missing, Resources.Load leaves skeletonDataAsset null.
        SkeletonGraphic banner = Add<SkeletonGraphic>(q, "RaidBanner");
        banner.skeletonDataAsset = Resources.Load<SkeletonDataAsset>("Spine/UiBanner");
        CommonScene.Set(raid, "raidGraphic", banner);
        CommonScene.Set(raid, "elementReward", EngineHost.FillFields(EngineHost.NewPrefab("RaidDrop", typeof(RewardItemElement)).GetComponent<RewardItemElement>()));
        return root;
    }

    static Toggle Mode(Transform parent, string name, string caption, ToggleGroup group)
    {
        Toggle t = Add<Toggle>(parent, name);
        t.image = t.gameObject.AddComponent<Image>();
        // The toggle is turned off without firing onValueChanged and joins the group only
        // afterwards, so building it triggers no value-change listeners.
        t.SetIsOnWithoutNotify(false);
        t.group = group;
        Label(t.transform, name + "Caption", caption);
        return t;
    }

    static ChapterElement ChapterElement()
    {
        GameObject go = EngineHost.NewPrefab("Chapter", typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(ChapterElement));
        ChapterElement c = go.GetComponent<ChapterElement>();
        // The faded colour is an opaque dark grey, a quarter of full brightness on each channel,
        // and is set before FillFields runs on the element.
        CommonScene.Set(c, "fadedColor", new Color(.25f, .25f, .25f, 1f));
        return EngineHost.FillFields(c);
    }

    static LevelElement LevelElement()
    {
        GameObject go = EngineHost.NewPrefab("Level", typeof(Button), typeof(LevelElement));
        LevelElement e = go.GetComponent<LevelElement>();
        CommonScene.Set(e, "levelName", Label(go.transform, "LevelName", ""));
        CommonScene.Set(e, "staminaCost", Label(go.transform, "StaminaCost", ""));
        Transform stars = Node(go.transform, "Stars").transform;
        CommonScene.Set(e, "starPanel", stars);
        // starPanel and starObj share the Stars node: the one ★ label is created as its child.
        CommonScene.Set(e, "starObj", Label(stars, "Star", "★").gameObject);
        return EngineHost.FillFields(e);
    }

    static SkillChooseButton SkillButton()
    {
        GameObject go = EngineHost.NewPrefab("Skill", typeof(Button), typeof(SkillChooseButton));
        SkillChooseButton s = go.GetComponent<SkillChooseButton>();
        // The tick label sits under the skill button's own object and is stored as
        // highLightObject.
        CommonScene.Set(s, "highLightObject", Label(go.transform, "SkillChosen", "✓").gameObject);
        return EngineHost.FillFields(s);
    }
}
