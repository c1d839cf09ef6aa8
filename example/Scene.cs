// The engine's part for the example and the tests: tags, layers, prefabs and the two scenes,
// built as the game's scenes and prefabs would hold them.
using System.IO;
using UnityEngine;

public static partial class Scene
{
    public const string MENU = "MenuScene";
    public const string PLAY = "PlayScene";

    /// The NGUI root of the scene that is loaded (tag NguiMainCamera).
    public static GameObject UIRoot;
    /// The play scene's root: SimulatorWorldController, HideManager, PlayerSetting.
    public static GameObject PlayWorld;

    public static void SetUp(string dataPath)
    {
        EngineHost.Reset();
        Application.persistentDataPath = dataPath;
        Directory.CreateDirectory(dataPath);
        string[] layers = new string[32];
        string[] named = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
            MLayer.MUI, MLayer.Player, MLayer.Terrian, MLayer.IngoreRaycast_CamereFollow, MLayer.CameraFollowAdjust,
            MLayer.IngoreCollidePlayer, MLayer.Enemy, MLayer.IngoreCollideEnemy };
        named.CopyTo(layers, 0);
        for (int i = 0; i < 16; i++)
        {
            layers[16 + i] = i.ToString();
        }
        EngineHost.SetLayers(layers);

        RegisterPrefabs_Panels();
        RegisterPrefabs_Collections();
        RegisterPrefabs_World();
        RegisterPrefabs_Enemies();
        RegisterPrefabs_Widgets();
        EngineHost.RegisterScene(MENU, BuildMenu);
        EngineHost.RegisterScene(PLAY, BuildPlay);
    }

    static void BuildMenu()
    {
        UIRoot = NewUIRoot();
        BuildMenu_Panels(UIRoot);
        BuildMenu_Collections(UIRoot);
        UIRoot.SetActive(true);
    }

    static void BuildPlay()
    {
        UIRoot = NewUIRoot();
        PlayWorld = new GameObject("SimulatorWorld");
        PlayWorld.SetActive(false);
        PlayWorld.AddComponent<HideManager>();
        PlayWorld.AddComponent<PlayerSetting>();
        SimulatorWorldController swc = PlayWorld.AddComponent<SimulatorWorldController>();
        BuildPlay_World(swc);
        BuildPlay_Panels(swc, UIRoot);
        BuildPlay_Enemies(swc);
        BuildPlay_Widgets(swc, UIRoot);
        UIRoot.SetActive(true);
        PlayWorld.SetActive(true);
    }

    static GameObject NewUIRoot()
    {
        GameObject root = new GameObject("UIRoot");
        root.SetActive(false);
        root.tag = MTag.NGUIMAINCAMERA;
        root.AddComponent<UICamera>();
        return root;
    }

    /// Starts the game as the menu would: "endless", or "story" with a diary id.
    public static void StartGame(string mode, int diaryId)
    {
        GameInstance.Instance();
        Application.LoadLevel(MENU);
        EngineHost.Frame();
        if (mode == "story")
        {
            GameData.Instance().depotData.lastPlayDiaryId = diaryId;
            GameInstance.Instance().OnRestart();
        }
        else
        {
            GameInstance.Instance().OnStartEndless();
        }
        EngineHost.Frame();
    }

    /// What a button or a touch does: SendMessage to the named object, unless it is a disabled button.
    public static void Send(string objectName, string method, string arg)
    {
        GameObject target = GameObject.Find(objectName);
        if (target == null)
        {
            System.Console.WriteLine("no object " + objectName);
            return;
        }
        UIButton button = target.GetComponent<UIButton>();
        if (button != null && !button.isEnabled)
        {
            System.Console.WriteLine(objectName + " is disabled");
            return;
        }
        int number;
        bool flag;
        if (arg == null)
        {
            target.SendMessage(method);
        }
        else if (int.TryParse(arg, out number))
        {
            target.SendMessage(method, number);
        }
        else if (bool.TryParse(arg, out flag))
        {
            target.SendMessage(method, flag);
        }
        else
        {
            target.SendMessage(method, arg);
        }
    }

    /// What a player would see: each active label's text and sprite's name, with a scale or fill other than 1,
    /// and where each active scroll view stands.
    public static string Screen()
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        foreach (UILabel label in Object.FindObjectsOfType<UILabel>())
        {
            float scale = label.transform.lossyScale.x;
            sb.AppendLine(label.name + ": " + label.text + (scale != 1f ? " (scale " + scale.ToString("0.00") + ")" : ""));
        }
        foreach (UISprite sprite in Object.FindObjectsOfType<UISprite>())
        {
            sb.AppendLine(sprite.name + " [" + sprite.spriteName + "]" + (sprite.fillAmount < 1f ? " fill " + sprite.fillAmount.ToString("0.00") : ""));
        }
        foreach (UIScrollView view in Object.FindObjectsOfType<UIScrollView>())
        {
            sb.AppendLine(view.name + " at " + view.transform.localPosition);
        }
        return sb.ToString();
    }

    // Each part of the game registers its prefabs and builds its objects here.
    static partial void RegisterPrefabs_Panels();
    static partial void RegisterPrefabs_Collections();
    static partial void RegisterPrefabs_World();
    static partial void RegisterPrefabs_Enemies();
    static partial void RegisterPrefabs_Widgets();
    static partial void BuildMenu_Panels(GameObject uiRoot);
    static partial void BuildMenu_Collections(GameObject uiRoot);
    static partial void BuildPlay_World(SimulatorWorldController swc);
    static partial void BuildPlay_Panels(SimulatorWorldController swc, GameObject uiRoot);
    static partial void BuildPlay_Enemies(SimulatorWorldController swc);
    static partial void BuildPlay_Widgets(SimulatorWorldController swc, GameObject uiRoot);
}
