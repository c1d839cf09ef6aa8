// The play world's part of the scenes: the effect prefabs and quality resources; the player bull,
// the barn, the challenge objects, a gas bucket, crates to knock over and the level editor object.
using UnityEngine;

public static partial class Scene
{
    /// <summary>
    /// Registers an empty GameObject under each of the four "Effect/Weapon/" paths, then one
    /// Material and two Textures under "Quality/" paths; each asset is named after the last part of
    /// its path.
    /// </summary>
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

    /// <summary>
    /// Builds the play world under swc's transform and stores the references other code reads into
    /// swc's fields; BuildPlay_Widgets calls swc.player.AddComponent, so this must run before it or
    /// player is still unset.
    /// </summary>
    static partial void BuildPlay_World(SimulatorWorldController swc)
    {
        Transform worldTf = swc.transform;

        GameObject player = NewWorldObject("Bull", worldTf, Vector3.zero, new Vector3(1.5f, 2f, 3f));
        // Tag and layer come from the MTag and MLayer names, so the player is found by those
        // values rather than by its object name.
        player.tag = MTag.Player;
        player.layer = LayerMask.NameToLayer(MLayer.Player);
        player.AddComponent<Rigidbody>().isKinematic = true;   // moved by BullPlayer
        player.AddComponent<BullPlayerController>();
        player.AddComponent<JoystickHandler>();
        swc.player = player;

        GameObject barn = NewWorldObject("Barn", worldTf, new Vector3(30f, 0f, 30f), new Vector3(10f, 6f, 10f));
        swc.barnController = barn.AddComponent<BarnController>();

        // achievements 6 and 7 (treadmill, cannon) and 2 (basketball) count on them
        NewChallengeObject<ChallengeObject>("SpringMattress", worldTf, new Vector3(10f, 0f, 0f), CTVisitId.CHNALLENGE_MATTERSS, 0);
        NewChallengeObject<ChallengeObject>("SpinJumper", worldTf, new Vector3(20f, 0f, 0f), CTVisitId.ROTARY_DISK, 0);
        NewChallengeObject<ChallengeObject>("Treadmill", worldTf, new Vector3(30f, 0f, 0f), CTVisitId.CHALLENGE_TREADMILLS, 6);
        NewChallengeObject<ChallengeObject>("Cannon", worldTf, new Vector3(40f, 0f, 0f), CTVisitId.CHNALLENGE_CANNON, 7);
        NewChallengeObject<ChallengeObject>("AirConditioner", worldTf, new Vector3(50f, 0f, 0f), CTVisitId.ON_AIRCONDITION, 0);
        // Passing BasketballFrame as T keeps the subclass type, so swc.BasketballFrame gets it
        // without a cast.
        swc.BasketballFrame = NewChallengeObject<BasketballFrame>("BasketballFrame", worldTf, new Vector3(-10f, 0f, 0f), CTVisitId.FUTURE_STAR, 2);
        NewWorldObject("GasBucket", worldTf, new Vector3(0f, 0f, -10f), Vector3.one).AddComponent<IInteract>();
        // Three crates in a row along x at -10, -13 and -16, all at z = -10.
        for (int i = 0; i < 3; i++)
        {
            GameObject crate = NewWorldObject("Crate" + i, worldTf, new Vector3(-10f - 3f * i, 0f, -10f), Vector3.one);
            crate.AddComponent<IInteract>();
            // A drag of 2 makes a knocked crate slow down and stop instead of sliding on.
            crate.AddComponent<Rigidbody>().drag = 2f;
        }

        // HideManager and LvEditor sit on the same object, and swc keeps only the LvEditor.
        GameObject lvEditor = new GameObject("LvEditor");
        lvEditor.transform.parent = worldTf;
        lvEditor.AddComponent<HideManager>();
        swc.lvEditor = lvEditor.AddComponent<LvEditor>();

        GameObject uiRoot3D = new GameObject("UIRoot3D");
        uiRoot3D.transform.parent = worldTf;
        swc.UIRoot3DTf = uiRoot3D.transform;
    }

    /// <summary>
    /// The ChallengeObject constraint is what lets taskId and achId be set on any T; for example,
    /// Treadmill gets taskId CTVisitId.CHALLENGE_TREADMILLS and achId 6.
    /// </summary>
    static T NewChallengeObject<T>(string name, Transform parent, Vector3 pot, int taskId, int achId) where T : ChallengeObject
    {
        T co = NewNode(name, parent, pot).gameObject.AddComponent<T>();
        co.taskId = taskId;
        co.achId = achId;
        return co;
    }

    /// An object standing at pot with a box collider of the given size resting on the ground.
    static GameObject NewWorldObject(string name, Transform parent, Vector3 pot, Vector3 size)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.position = pot;
        BoxCollider box = go.AddComponent<BoxCollider>();
        // Raising the centre by half the height puts the box's bottom at the pivot: the Barn, 6
        // high, gets centre y 3 and spans 0 to 6 above pot.
        box.center = new Vector3(0f, size.y / 2f, 0f);
        box.size = size;
        return go;
    }
}
