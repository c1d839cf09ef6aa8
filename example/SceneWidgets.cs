// The old touch UI's part of the play scene: the "World" object with the camera it moves, the
// attack/collide buttons of PlayUIManager, the start / view / unbeatable touch buttons; also the
// navigation track and the car driving it.
using UnityEngine;

public static partial class Scene
{
    static partial void BuildPlay_Widgets(SimulatorWorldController swc, GameObject uiRoot)
    {
        GameObject cam = new GameObject("MainCamera");
        cam.tag = "MainCamera";
        WorldController world = new GameObject("World").AddComponent<WorldController>();
        world.viewCamera = cam.AddComponent<Camera>();

        swc.player.AddComponent<PlayerController>();

        // the navigation track, three lines of p0 -> p1 (DrawLine fills Navigation in its Awake)
        GameObject track = new GameObject("Track");
        track.transform.parent = swc.transform;
        Vector3[] pots = { new Vector3(-20f, 0f, -40f), new Vector3(20f, 0f, -40f), new Vector3(20f, 0f, -70f) };
        for (int i = 0; i < pots.Length; i++)
        {
            GameObject line = Child(track, "Line" + i);
            Child(line, "p0").transform.position = pots[i];
            Child(line, "p1").transform.position = pots[(i + 1) % pots.Length];
        }
        track.AddComponent<DrawLine>().startLineIndex = 1;
        NewWorldObject("Car", swc.transform, pots[1], new Vector3(2f, 1.5f, 4f)).AddComponent<CarController>();

        GameObject ui = Child(uiRoot, "PlayUI");
        PlayUIManager playUI = ui.AddComponent<PlayUIManager>();
        playUI.attackBtn = NewTouchButton(ui, "TouchAttack", "btn_attack", true).AddComponent<AttackButtonHandler>();
        playUI.collideBtn = NewTouchButton(ui, "TouchCollide", "btn_collide", true).AddComponent<CollideButtonHandler>();

        NewTouchButton(ui, "TouchStart", "btn_start", false).AddComponent<StartBtnHandler>();
        NewTouchButton(ui, "TouchView", "btn_view", false).AddComponent<SwitchViewBtnHandler>();
        NewTouchButton(ui, "TouchUnbeatable", "btn_unbeatable", false).AddComponent<UnbeatableHandler>();
    }

    /// A button sprite; with a cool-down mask sprite (empty) on a child.
    static GameObject NewTouchButton(GameObject parent, string name, string spriteName, bool withMask)
    {
        GameObject go = Child(parent, name);
        go.AddComponent<UIButton>();
        go.AddComponent<UISprite>().spriteName = spriteName;
        if (withMask)
        {
            UISprite mask = Child(go, name + "Mask").AddComponent<UISprite>();
            mask.spriteName = "btn_mask";
            mask.fillAmount = 0f;
        }
        return go;
    }
}
