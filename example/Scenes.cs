// The example's part of Unity's work: it builds the loading and game scenes and the prefabs of the
// three bundles in code, as the scripts expect them. Unity scenes are not written; all art is
// blank placeholders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using LitJson;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// These are the keys the bundles are registered under and that the loading scene's
    /// AssetVersionCheckAndLoad downloads, so both sides must use these same constants.
    /// </summary>
    public const string PrefabsURL = "http://bundles.example/Prefabs.unity3d";
    public const string ScenesURL = "http://bundles.example/Scenes.unity3d";
    public const string UIPrefabsURL = "http://bundles.example/UIPrefabs.unity3d";

    /// <summary>
    /// This list runs parallel to UIScripts: the script at index i goes on the prefab named at
    /// index i. Both hold 15 entries and must keep the same order.
    /// </summary>
    static readonly string[] UIPrefabs = { "StartFragment", "PlayingFragment", "PopFragment", "GetItemFragment", "RankFragment",
        "HelpFragment", "ShopFragment", "GameOverFragment", "UnlockPopFragment", "GiftPackageFragment", "TipsFragment",
        "DaylyRewardFragment", "ItemGood", "ItemRank", "ItemReward" };

    static readonly Type[] UIScripts = { typeof(StartFragmentScript), typeof(PlayingFragmentScript), typeof(PopFragmentScript),
        typeof(GetItemFragmentScript), typeof(RankFragmentScript), typeof(HelpFragmentScript), typeof(ShopFragmentScript),
        typeof(GameOverFragmentScript), typeof(UnlockPopFragmentScript), typeof(GiftPackageFragmentScript), typeof(TipsFragmentScript),
        typeof(DaylyRewardFragmentScript), typeof(ShopItem), typeof(RankItem), typeof(ItemRewardScript) };

    /// <summary>
    /// BuildGame adds each name to AudioManager as an empty AudioClip.
    /// </summary>
    static readonly string[] Clips = { "BalloonBroke", "BGLevel1", "BGLevel2", "BGLevel3", "Clearance", "Fan", "GameReturn",
        "GetABalloon", "Lose", "MainView", "UsingAngle", "UsingXiangpini", "UsingYaoshui", "UsingChaoren", "ButtonClick", "ButtonWrongClick" };

    /// <summary>Colour buttons of each difficulty's button set, as the balloons of that difficulty come.</summary>
    static readonly string[][] ButtonSets = {
        new[] { "Pink", "Blue" },
        new[] { "Pink", "Blue", "Yellow", "Purple" },
        new[] { "Pink", "Blue", "Yellow", "Purple", "Green", "Red" },
        new[] { "Pink", "Blue", "Yellow", "Purple" },
        new[] { "Pink", "Blue", "Yellow", "Purple" } };

    /// <summary>
    /// BuildGame reads the JSON tables from here later, when the Game scene loads, long after
    /// Register has returned.
    /// </summary>
    static string s_dataDir;

    /// <summary>Registers the scenes and the bundles; then Application.LoadLevel("Loading") starts the game.</summary>
    public static void Register(string dataDir)
    {
        s_dataDir = dataDir;
        // Scenes are registered as builder callbacks, so nothing in them is created until the
        // scene is loaded.
        Host.RegisterScene("Loading", BuildLoading);
        Host.RegisterScene("Game", BuildGame);

        // The three bundles' objects are built between setting Host.BuildingAssets on and off.
        Host.BuildingAssets = true;
        AssetBundle prefabs = new AssetBundle();
        prefabs.Add("Balloon", BuildBalloon());
        prefabs.Add("Player", BuildPlayer());
        AssetBundle scenes = new AssetBundle();
        // The scene bundle holds only an empty object named "Game". The scene's contents come from
        // BuildGame when "Game" is loaded.
        scenes.Add("Game", new GameObject("Game"));
        AssetBundle ui = new AssetBundle();
        // Index i pairs each prefab name with its script.
        for (int i = 0; i < UIPrefabs.Length; i++) ui.Add(UIPrefabs[i], BuildUI(UIPrefabs[i], UIScripts[i]));
        Host.BuildingAssets = false;

        Host.RegisterBundle(PrefabsURL, prefabs);
        Host.RegisterBundle(ScenesURL, scenes);
        Host.RegisterBundle(UIPrefabsURL, ui);
    }

    static void BuildLoading()
    {
        UIManager uiManager = new GameObject("UIManager").AddComponent<UIManager>();
        uiManager.LoadingOBJ = Child(uiManager, "LoadingOBJ");
        uiManager.LoadingViewOBJ = Child(uiManager, "LoadingView");
        LoadingFragmentScript loadingView = uiManager.LoadingViewOBJ.AddComponent<LoadingFragmentScript>();
        Fill(loadingView);
        // Fill makes every placeholder a direct child of the script's object, so these two are
        // moved under LoadingGroup afterwards.
        loadingView.LoadingText.transform.parent = loadingView.LoadingGroup.transform;
        loadingView.BarIn.transform.parent = loadingView.LoadingGroup.transform;

        AssetVersionCheckAndLoad loader = new GameObject("AssetVersionCheckAndLoad").AddComponent<AssetVersionCheckAndLoad>();
        // The loader gets the same URL constants the bundles were registered under, and the scene
        // name registered above.
        loader.PrefabsBundleURL = PrefabsURL;
        loader.ScenesBundleURL = ScenesURL;
        loader.UIPrefabsBundleURL = UIPrefabsURL;
        loader.GameSceneName = "Game";

        new GameObject("UnityInvokeRunScript").AddComponent<UnityInvokeRunScript>();
    }

    static void BuildGame()
    {
        new GameObject("GameManager").AddComponent<GameManager>();

        ConfigManager config = new GameObject("ConfigManager").AddComponent<ConfigManager>();
        config.LevelDataBase = ScriptableObject.CreateInstance<LevelDataBase>();
        // The level and goods tables are read from Levels.json and Goods.json each time Game is
        // built. LitJson maps JSON members by name onto LevelData and GoodConfigData.
        config.LevelDataBase._dataTable = JsonMapper.ToObject<LevelData[]>(File.ReadAllText(Path.Combine(s_dataDir, "Levels.json")));
        config.GoodConfigDataBase = ScriptableObject.CreateInstance<GoodConfigDataBase>();
        config.GoodConfigDataBase._dataTable = JsonMapper.ToObject<GoodConfigData[]>(File.ReadAllText(Path.Combine(s_dataDir, "Goods.json")));

        GameObject audioObject = new GameObject("AudioManager");
        audioObject.AddComponent<AudioSource>();
        AudioManager audio = audioObject.AddComponent<AudioManager>();
        audio.Clips = new List<AudioClip>();
        // Each clip is a new AudioClip with only its name set.
        foreach (string clip in Clips) audio.Clips.Add(new AudioClip { name = clip });

        GameObject assets = new GameObject("AssetLoadingManager");
        assets.AddComponent<AssetDataManager>();
        AssetLoadingManager loading = assets.AddComponent<AssetLoadingManager>();
        loading.Prefabs = new List<string> { "Balloon", "Player" };
        // InitNums pairs with Prefabs by index: 6 for Balloon and 1 for Player.
        loading.InitNums = new List<int> { 6, 1 };

        GameObject uiAssets = new GameObject("UIAssetLoadingManager");
        uiAssets.AddComponent<UIAssetDataManager>();
        UIAssetLoadingManager uiLoading = uiAssets.AddComponent<UIAssetLoadingManager>();
        uiLoading.Prefabs = new List<string>(UIPrefabs);
        uiLoading.InitNums = new List<int>();
        // Names starting with "Item" (ItemGood, ItemRank, ItemReward) get 7, and each fragment
        // gets 1.
        foreach (string name in UIPrefabs) uiLoading.InitNums.Add(name.StartsWith("Item") ? 7 : 1);

        SingleGameManagerScript game = new GameObject("SingleGameManager").AddComponent<SingleGameManagerScript>();
        Fill(game);
        // Fill gave the SuperManAnimator field a placeholder child holding that field's component.
        // The SuperManAnimator script is added to that same child and pointed back at it.
        SuperManAnimator superMan = game.SuperManAnimator.gameObject.AddComponent<SuperManAnimator>();
        superMan.MyAnimator = game.SuperManAnimator;

        GameObject tooth = new GameObject("Tooth");
        tooth.tag = "Tooth";
        // The "Tooth" object sits at y -4.5 with a 20-by-0.5 box collider across the play area.
        tooth.transform.position = new Vector3(0, -4.5f, 0);
        tooth.AddComponent<BoxCollider2D>().size = new Vector2(20f, 0.5f);

        GameObject camera = new GameObject("Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraController>();
    }

    static GameObject BuildBalloon()
    {
        GameObject balloon = new GameObject("Balloon");
        // The balloon prefab gets a 0.4-radius circle collider, and Fill supplies BalloonView's
        // unset fields.
        balloon.AddComponent<CircleCollider2D>().radius = 0.4f;
        Fill(balloon.AddComponent<BalloonView>());
        return balloon;
    }

    static GameObject BuildPlayer()
    {
        GameObject player = new GameObject("Player");
        Fill(player.AddComponent<PlayerView>());
        return player;
    }

    static GameObject BuildUI(string name, Type script)
    {
        GameObject root = new GameObject(name);
        Component fragment = root.AddComponent(script);
        Fill(fragment);

        // What the scripts look up beyond their fields.
        if (fragment is PropButtons || fragment is PlayingFragmentScript)
        {
            // PropButtons is either the fragment itself or PlayingFragmentScript's field. Each of
            // its four number badges gets a child "Label" carrying a UILabel.
            PropButtons props = fragment is PropButtons ? (PropButtons)fragment : ((PlayingFragmentScript)fragment).PropButtons;
            foreach (GameObject badge in new[] { props.ChaorenNumObject, props.XiangpiniNumObject, props.FanNumObject, props.LifePointNumObject })
                Child(badge, "Label").AddComponent<UILabel>();
        }
        if (fragment is PlayingFragmentScript)
        {
            BalloonsButton buttons = ((PlayingFragmentScript)fragment).BalloonButton;
            GameObject[] sets = { buttons.Difficuty1Buttons, buttons.Difficuty2Buttons, buttons.Difficuty3Buttons, buttons.Difficuty4Buttons, buttons.Difficuty5Buttons };
            for (int i = 0; i < sets.Length; i++)
            {
                // Each of the five difficulty groups gets one "ColourButton" child per colour in
                // its ButtonSets row, tagged ButtonBalloon, with a collider and a sprite of the
                // same name. For example, the third group gets six buttons, Pink through Red.
                foreach (string colour in ButtonSets[i])
                {
                    GameObject button = Child(sets[i], colour + "Button");
                    button.tag = "ButtonBalloon";
                    button.AddComponent<Collider>();
                    button.AddComponent<UISprite>().spriteName = colour + "Button";
                }
            }
        }
        if (fragment is StartFragmentScript)
        {
            StartFragmentScript start = (StartFragmentScript)fragment;
            // Only islands two and three get a "Lock" sprite child.
            Child(start.IslandTwo.gameObject, "Lock").AddComponent<UISprite>().spriteName = "Lock";
            Child(start.IslandThree.gameObject, "Lock").AddComponent<UISprite>().spriteName = "Lock";
            // These seven sprites get a UIButton, so Commands.Tap can refuse them when disabled
            // and Look can mark them "(disabled)".
            foreach (UISprite sprite in new[] { start.ButtonSwitch, start.IslandOne, start.IslandTwo, start.IslandThree, start.IslandShop, start.IslandRank, start.IslandHelp })
                sprite.gameObject.AddComponent<UIButton>();
            start.ButtonSwitch.spriteName = "ButtonSoundOpen";
            start.PosHouse1 = new Vector3(-200, 100, 0);
            start.PosHouse2 = new Vector3(0, 150, 0);
            start.PosHouse3 = new Vector3(200, 100, 0);
        }
        if (fragment is ItemRewardScript)
            ((ItemRewardScript)fragment).GetButton.gameObject.AddComponent<UISprite>().spriteName = "ButtonGet";
        if (fragment is PopFragmentScript)
            Fill(((PopFragmentScript)fragment).CountOBJ.AddComponent<CountAnimatorEvents>());
        return root;
    }

    /// <summary>Gives each unset field of a script a blank placeholder child of the field's type and name.</summary>
    public static void Fill(Component script)
    {
        // Only public instance fields are visited.
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type type = field.FieldType;
            object value = field.GetValue(script);
            // A Unity object counts as set through its implicit bool conversion, and any other
            // value counts as set when it is not null. Set fields are left as they are.
            if (value is UnityEngine.Object ? (UnityEngine.Object)value : value != null) continue;
            if (type == typeof(Texture))
            {
                // Texture fields get a new Texture named after the field and no child object.
                field.SetValue(script, new Texture { name = field.Name });
                continue;
            }
            // Any field that is not a GameObject, a Transform or a non-abstract Component type is
            // skipped, for example strings, numbers and lists.
            if (type != typeof(GameObject) && type != typeof(Transform) && !(typeof(Component).IsAssignableFrom(type) && !type.IsAbstract))
                continue;
            // Every placeholder is a new child named after the field, placed directly under the
            // script's object.
            GameObject child = Child(script.gameObject, field.Name);
            if (type == typeof(GameObject)) field.SetValue(script, child);
            else if (type == typeof(Transform)) field.SetValue(script, child.transform);
            else
            {
                Component part = child.AddComponent(type);
                field.SetValue(script, part);
                // Only components from the assembly that holds Fragment are filled in turn.
                // Components from other assemblies keep their unset fields.
                if (type.Assembly == typeof(Fragment).Assembly) Fill(part);
            }
        }
    }

    static GameObject Child(Component parent, string name)
    {
        return Child(parent.gameObject, name);
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        // The child gets no components beyond its transform and parent.
        child.transform.parent = parent.transform;
        return child;
    }
}
