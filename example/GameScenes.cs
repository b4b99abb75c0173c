// The Unity host's part: builds each scene's objects in code, as its scene file would, runs Start and
// one Update on them as the engine does, delivers clicks and prints what the screens show.
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameScenes
{

    /// <summary>
    /// Open must run before the first LoadScene. Without the builder, a load only switches the
    /// scene name, and Print would show the scene line alone.
    /// </summary>
    public static void Main()
    {
        Open();
        SceneManager.LoadScene("Level");
        Print();
    }

    // From here on each SceneManager.LoadScene builds its scene and runs its first frame.
    public static void Open()
    {
        // Every later load, including one made while a scene is running, goes through Build.
        SceneManager.sceneBuilder = Build;
    }

    static void Build(string sceneName)
    {
        // Any other name builds the game scene, so "Hunt1" and "Hunt2", the loadSceneName values
        // set below, share one layout.
        if (sceneName == "Level")
        {
            BuildLevelScene();
        }
        else
        {
            BuildGameScene();
        }
        // Start reaches every active object before any object gets Update, as on the engine's
        // first frame. Objects under the inactive Prefabs root get neither message.
        Send("Start");
        Send("Update");
    }

    public static void Send(string message)
    {
        // Roots are the parentless objects in creation order, so in the Level scene Levels gets
        // each message before Prefabs and Canvas.
        foreach (GameObject root in SceneManager.GetActiveScene().GetRootGameObjects())
        {
            Send(root.transform, message);
        }
    }

    /// <summary>
    /// The walk is depth first: an object's components get the message before its children do, and
    /// children go in sibling order. The walk carries on under an inactive object, but SendMessage
    /// skips those children as well, since they are inactive in the hierarchy.
    /// </summary>
    static void Send(Transform t, string message)
    {
        t.gameObject.SendMessage(message);
        for (int i = 0; i < t.childCount; i++)
        {
            Send(t.GetChild(i), message);
        }
    }

    // A click reaches only an active object.
    public static void Click(Component button)
    {
        // The object needs a component that handles clicks, such as GUI_Button, and the first one
        // found gets the click. If the object is inactive anywhere up its parent chain, the click
        // does nothing; Play does nothing while its Unlocked parent is hidden, for example.
        if (button.gameObject.activeInHierarchy)
        {
            button.GetComponent<IPointerClickHandler>().OnPointerClick(new PointerEventData());
        }
    }

    public static void Print()
    {
        Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name);
        foreach (GameObject root in SceneManager.GetActiveScene().GetRootGameObjects())
        {
            // Only the Canvas root is printed, so the level data and the item templates stay out
            // of the listing.
            if (root.name == "Canvas")
            {
                Print(root.transform, "");
            }
        }
    }

    static void Print(Transform t, string indent)
    {
        // An inactive object is left out together with everything under it, which is how hidden
        // screens vanish from the output. Each step of depth adds two spaces, and an object with a
        // Text prints as its name plus the text: a label named Level holding "Level:3" prints
        // "Level: Level:3".
        if (!t.gameObject.activeSelf) return;
        Text text = t.GetComponent<Text>();
        Console.WriteLine(indent + t.name + (text == null ? "" : ": " + text.text));
        for (int i = 0; i < t.childCount; i++)
        {
            Print(t.GetChild(i), indent + "  ");
        }
    }

    /// <summary>
    /// A null parent makes the object a root of the scene.
    /// </summary>
    static GameObject Make(string name, Transform parent)
    {
        GameObject o = new GameObject(name);
        o.transform.SetParent(parent);
        return o;
    }

    /// <summary>
    /// AddComponent wakes the component at once if the object is active. Fields assigned after Add
    /// are therefore set after its Awake but before the Start that Build sends. Under the inactive
    /// Prefabs root, nothing wakes here.
    /// </summary>
    static T Add<T>(string name, Transform parent) where T : Component, new()
    {
        return Make(name, parent).AddComponent<T>();
    }

    static Text Label(string name, Transform parent, string text = "")
    {
        Text label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    // Level select: the level data (two groups of 3 and 5 levels), top bar, tabs, store, tips, settings.
    static void BuildLevelScene()
    {
        // Builds Level1_1 to Level1_3 and Level2_1 to Level2_5. Each level's premise is the level
        // before it in its group, and the first level of a group has none.
        GameLevelManager levelManager = Add<GameLevelManager>("Levels", null);
        int[] groupSizes = { 3, 5 };
        for (int g = 0; g < groupSizes.Length; g++)
        {
            Transform group = Add<GameLevelGroup>("Group" + (g + 1), levelManager.transform).transform;
            GameLevel premise = null;
            for (int j = 0; j < groupSizes[g]; j++)
            {
                GameLevel level = Add<GameLevel>("Level" + (g + 1) + "_" + (j + 1), group);
                // levelID restarts at 0 in each group, which matches the child index that
                // GameLevelGroup.GetLevel uses.
                level.levelID = j;
                level.loadSceneName = "Hunt" + (g + 1);
                level.unlockPremise = premise;
                // Only Level1_1 starts unlocked; LoadData can replace this flag with a saved
                // value.
                level.isUnlock = g == 0 && j == 0;
                // Even positions get a score goal. Odd positions get a kill goal with a fixed
                // organ, which is left at its default, Heart.
                level.goalType = j % 2 == 0 ? ShootingGameGoalType.Score : ShootingGameGoalType.Kill;
                level.killGoalData.isFixedOrgan = j % 2 == 1;
                // For the third level (j = 2), one, two and three stars need 1500, 3000 and 6000.
                level.starScores = new int[] { 500 * (j + 1), 1000 * (j + 1), 2000 * (j + 1) };
                premise = level;
            }
        }

        // Inactive, as prefabs are: the items are copied from here.
        GameObject prefabs = Make("Prefabs", null);
        // Deactivated before any template is added, so no template wakes or receives Start and
        // Update.
        prefabs.SetActive(false);
        Transform canvas = Make("Canvas", null).transform;

        UI_MainTopUI topUI = Add<UI_MainTopUI>("TopBar", canvas);
        topUI.goldText = Label("Gold", topUI.transform);
        topUI.levelText = Label("PlayerLevel", topUI.transform);
        topUI.expText = Label("Exp", topUI.transform);
        topUI.expScrollbar = Add<Slider>("ExpBar", topUI.transform);
        topUI.moreCoinButton = Add<GUI_Button>("MoreCoins", topUI.transform);
        topUI.settingButton = Add<GUI_Button>("Setting", topUI.transform);

        UI_HuntUI huntUI = Add<UI_HuntUI>("Hunt", canvas);
        huntUI.levelManager = levelManager;
        huntUI.groupRoot = Make("Groups", huntUI.transform).transform;
        huntUI.levelRoot = Make("LevelItems", huntUI.transform).transform;
        // The label sits under levelRoot among the level items.
        huntUI.comingSoonUI = Label("ComingSoon", huntUI.levelRoot, "Coming soon").transform;
        huntUI.groupUI = Add<UI_Hunt_GroupUI>("GroupItem", prefabs.transform);
        // GUI_Button is what lets Click reach group and level items; their own components don't
        // handle clicks.
        huntUI.groupUI.gameObject.AddComponent<GUI_Button>();
        huntUI.groupUI.groupText = Label("Number", huntUI.groupUI.transform);
        huntUI.levelUI = Add<UI_Hunt_LevelUI>("LevelItem", prefabs.transform);
        huntUI.levelUI.gameObject.AddComponent<GUI_Button>();
        huntUI.levelUI.levelText = Label("Number", huntUI.levelUI.transform);
        Transform info = Make("LevelInfo", huntUI.transform).transform;
        huntUI.levelText = Label("Level", info);
        huntUI.killText = Label("Kill", info);
        huntUI.starTexts = new Text[] { Label("Star1", info), Label("Star2", info), Label("Star3", info) };
        // Play sits under Unlocked, so Click on Play does nothing while Unlocked is hidden.
        huntUI.unlockUI = Make("Unlocked", info);
        huntUI.playButton = Add<GUI_Button>("Play", huntUI.unlockUI.transform);
        huntUI.lockUI = Make("Locked", info);
        huntUI.lockText = Label("LockText", huntUI.lockUI.transform);

        UI_StoreManagerUI storeUI = Add<UI_StoreManagerUI>("Store", canvas);
        storeUI.itemManager = storeUI.gameObject.AddComponent<StoreItemManager>();
        // Slot order: free coins for an ad, the four coin packs, free coins again.
        int[] coins = { 500, 9000, 20000, 45000, 100000, 500 };
        int[] prices = { 0, 99, 199, 399, 799, 0 };
        for (int i = 0; i < coins.Length; i++)
        {
            storeUI.itemManager.coinDatas.items.Add(new StoreItemData { buyType = StoreItemData.StoreItemBuyType.Money, count = coins[i], price = prices[i] });
        }
        // No buyType is set, so boosters keep the enum's first value, Coin: Scope gives 1 for 300
        // and Bullet gives 3 for 800.
        storeUI.itemManager.gameBoosterDatas.items.Add(new StoreItemData { price = 300, count = 1, booster = new GameBooster { boosterID = "Scope" } });
        storeUI.itemManager.gameBoosterDatas.items.Add(new StoreItemData { price = 800, count = 3, booster = new GameBooster { boosterID = "Bullet" } });
        storeUI.coinUIRoot = Make("Coins", storeUI.transform).transform;
        storeUI.boosterUIRoot = Make("Boosters", storeUI.transform).transform;
        // The template is itself a GUI_Button, so the item handles its own clicks without an added
        // component.
        storeUI.itemUI = Add<UI_Store_ItemUI>("StoreItem", prefabs.transform);
        storeUI.itemUI.countText = Label("Count", storeUI.itemUI.transform);
        storeUI.itemUI.priceText = Label("Price", storeUI.itemUI.transform);

        UI_TipsUI tipsUI = Add<UI_TipsUI>("Tips", canvas);
        tipsUI.tipsText = Label("Message", tipsUI.transform);
        // Hidden right after it wakes, so Build sends it no Start or Update and Print leaves it
        // out.
        tipsUI.Hide();
        Add<UI_GameSettingUI>("Settings", canvas).Hide();

        // Last, so the screens have started before it shows the first tab and hides the rest.
        topUI.buttonGroup = Add<UI_ButtonTabGroup>("Tabs", canvas);
        // tabs[0], the Hunt tab, decides the first screen shown, and Store's screen is hidden.
        topUI.buttonGroup.tabs = new UI_ButtonTab[] { Tab(UI_ButtonTab.UIType.Hunt, huntUI, topUI.buttonGroup.transform), Tab(UI_ButtonTab.UIType.Store, storeUI, topUI.buttonGroup.transform) };
    }

    static UI_ButtonTab Tab(UI_ButtonTab.UIType type, Cyvotor_ComponentObject ui, Transform parent)
    {
        // The enum name forms the object name, e.g. HuntTab.
        UI_ButtonTab tab = Add<UI_ButtonTab>(type + "Tab", parent);
        tab.type = type;
        tab.ui = ui;
        return tab;
    }

    // A level's scene: GameController, audio manager, player, game UI, complete and lose screens.
    static void BuildGameScene()
    {
        // The controller takes GameController.gameLevelPrefab while it wakes here, so the level
        // must be chosen before the load.
        Add<GameController>("GameController", null);
        Cyvotor_AudioManager audioManager = Add<Cyvotor_AudioManager>("Audio", null);
        // Assigned after the manager has woken; Play needs the source, but Awake doesn't.
        audioManager.audioSource = audioManager.gameObject.AddComponent<AudioSource>();
        GameObject player = Make("Player", null);
        // Set before the controller is added because its Awake records this point as the reset
        // position. Added the other way round, it would record the origin.
        player.transform.position = new Vector3(0f, 1.6f, 0f);
        player.AddComponent<ShootingPlayerController>();

        Transform canvas = Make("Canvas", null).transform;
        Add<UI_GameUI>("Game", canvas);

        UI_LevelCompleteUI completeUI = Add<UI_LevelCompleteUI>("LevelComplete", canvas);
        completeUI.gameLevelUI = Make("LevelResult", completeUI.transform);
        completeUI.scoreText = Label("Score", completeUI.gameLevelUI.transform);
        completeUI.starLevelImage = Add<Image>("Stars", completeUI.gameLevelUI.transform);
        completeUI.starLevelIcon = new Sprite[] { new Sprite { name = "Star1" }, new Sprite { name = "Star2" }, new Sprite { name = "Star3" } };
        completeUI.battleUI = Add<UI_Game_BattleCompleteUI>("BattleResult", completeUI.transform).gameObject;
        completeUI.mainButton = Add<GUI_Button>("Main", completeUI.transform);
        completeUI.restartButton = Add<GUI_Button>("Restart", completeUI.transform);
        completeUI.nextButton = Add<GUI_Button>("Next", completeUI.transform);
        // The volume stays at the default of 1.
        completeUI.completeAudio = new Cyvotor_AudioSetting { clip = new AudioClip { name = "Complete" } };

        UI_LevelLoseUI loseUI = Add<UI_LevelLoseUI>("LevelLose", canvas);
        loseUI.watchVideoUI = Make("WatchVideo", loseUI.transform);
        loseUI.watchVideoButton = Add<GUI_Button>("WatchVideoButton", loseUI.watchVideoUI.transform);
        loseUI.gameOverUI = Make("GameOver", loseUI.transform);
        loseUI.mainButton = Add<GUI_Button>("Main", loseUI.transform);
        loseUI.restartButton = Add<GUI_Button>("Restart", loseUI.transform);
        loseUI.loseAudio = new Cyvotor_AudioSetting { clip = new AudioClip { name = "Lose" } };
    }
}
