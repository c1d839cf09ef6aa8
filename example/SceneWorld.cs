// The play world's part of the scenes: the effect prefabs and quality resources; the player bull,
// the barn and the level editor object.
using UnityEngine;

public static partial class Scene
{
    static partial void RegisterPrefabs_World()
    {
        foreach (string name in new string[] { "Bomb", "BigClamp_Eff", "BeerShellEjector_Eff", "AttackedEffect_S" })
        {
            EngineHost.RegisterPrefab("Effect/Weapon/" + name, new GameObject(name));
        }
        Material terrain = new Material();
        terrain.name = "_Tmesh_2";
        EngineHost.RegisterPrefab("Quality/_Tmesh_2", terrain);
        foreach (string name in new string[] { "niu_tex5", "niu_tex4" })
        {
            Texture tex = new Texture();
            tex.name = name;
            EngineHost.RegisterPrefab("Quality/" + name, tex);
        }
    }

    static partial void BuildPlay_World(SimulatorWorldController swc)
    {
        Transform worldTf = swc.transform;

        GameObject player = NewWorldObject("Bull", worldTf, Vector3.zero, new Vector3(1.5f, 2f, 3f));
        player.tag = MTag.Player;
        player.layer = LayerMask.NameToLayer(MLayer.Player);
        player.AddComponent<Rigidbody>().isKinematic = true;   // moved by BullPlayer
        player.AddComponent<BullPlayerController>();
        player.AddComponent<JoystickHandler>();
        swc.player = player;

        GameObject barn = NewWorldObject("Barn", worldTf, new Vector3(30f, 0f, 30f), new Vector3(10f, 6f, 10f));
        swc.barnController = barn.AddComponent<BarnController>();

        GameObject lvEditor = new GameObject("LvEditor");
        lvEditor.transform.parent = worldTf;
        lvEditor.AddComponent<HideManager>();
        swc.lvEditor = lvEditor.AddComponent<LvEditor>();

        GameObject uiRoot3D = new GameObject("UIRoot3D");
        uiRoot3D.transform.parent = worldTf;
        swc.UIRoot3DTf = uiRoot3D.transform;
    }

    /// An object standing at pot with a box collider of the given size resting on the ground.
    static GameObject NewWorldObject(string name, Transform parent, Vector3 pot, Vector3 size)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.position = pot;
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.center = new Vector3(0f, size.y / 2f, 0f);
        box.size = size;
        return go;
    }
}
