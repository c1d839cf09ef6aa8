// The enemies' part of the scenes: the enemy shells, heads, HP bar, food and chest prefabs; an
// enemy region with its enemies (close, remote, patrolling), a barn attacker, the arena bull in
// its ring and a hide node of villagers.
using UnityEngine;

public static partial class Scene
{
    /// <summary>
    /// Registers seven attack shells whose id matches the number in their path (EnemyAttackShell_0
    /// to EnemyAttackShell_6), head textures numbered from 1 up to ENEMY_HEAD_TEX_NUM inclusive,
    /// the HP bar, one food prefab per FOOD_NAMES entry, and the chest.
    /// </summary>
    static partial void RegisterPrefabs_Enemies()
    {
        for (int i = 0; i < 7; i++)
        {
            GameObject shell = new GameObject("EnemyAttackShell_" + i);
            shell.AddComponent<EnemyAttackShell>().id = i;
            EngineHost.RegisterPrefab("Enemy/EnemyAttackShell_" + i, shell);
        }
        for (int i = 1; i <= ResourceMgr.ENEMY_HEAD_TEX_NUM; i++)
        {
            Texture head = new Texture();
            head.name = "enemy_head" + i;
            EngineHost.RegisterPrefab("Enemy/Texs/enemy_head" + i, head);
        }

        GameObject hp = new GameObject("HPProgress");
        HPProgress hpProgress = hp.AddComponent<HPProgress>();
        GameObject slider = new GameObject("HPSlider");
        // The slider is a child of the HP bar object, and the HPProgress component points to it.
        slider.transform.parent = hp.transform;
        hpProgress.hp_Slider = slider.AddComponent<UISlider>();
        EngineHost.RegisterPrefab("Enemy/HPProgress", hp);

        for (int i = 0; i < ResourceMgr.FOOD_NUM; i++)
        {
            GameObject food = new GameObject(ResourceMgr.FOOD_NAMES[i]);
            food.AddComponent<FoodController>().Id = i;   // the pool it goes back to
            // The path uses the food's name: the prefab with Id 2 is registered as "Food/"
            // followed by FOOD_NAMES[2].
            EngineHost.RegisterPrefab("Food/" + food.name, food);
        }

        GameObject chest = new GameObject("Chest");
        chest.AddComponent<ChestController>();
        EngineHost.RegisterPrefab("Prop/chest", chest);
    }

    /// <summary>
    /// BuildPlay runs BuildPlay_World before this, and the order matters: swc.lvEditor and
    /// swc.barnController are read here and must already be set.
    /// </summary>
    static partial void BuildPlay_Enemies(SimulatorWorldController swc)
    {
        Transform lvTf = swc.lvEditor.transform;

        // a region north of the player's start: x -15..15, z 10..30
        GameObject regionGo = NewWorldObject("EnemyRegion", lvTf, new Vector3(0f, 0f, 20f), new Vector3(30f, 10f, 20f));
        regionGo.layer = LayerMask.NameToLayer(MLayer.Enemy);
        EnemyRegion region = regionGo.AddComponent<EnemyRegion>();
        region.boxCollider = regionGo.GetComponent<BoxCollider>();
        // NewNode sets world positions, not local ones, so every point below is in world space
        // whatever its parent. The patrol enemy starts exactly on P0 at (-8, 0, 15).
        region.enemysTf = NewNode("Enemys", regionGo.transform, new Vector3(0f, 0f, 20f));
        region.patrolRoute = NewNode("PatrolRoute", regionGo.transform, new Vector3(0f, 0f, 15f)).gameObject.AddComponent<PatrolRoute>();
        NewNode("P0", region.patrolRoute.transform, new Vector3(-8f, 0f, 15f));
        NewNode("P1", region.patrolRoute.transform, new Vector3(8f, 0f, 15f));

        EnemyController close = NewEnemy("EnemyClose", region.enemysTf, new Vector3(-3f, 0f, 20f), 0, 0);
        close.enemyRegion = region;

        EnemyController remote = NewEnemy("EnemyRemote", region.enemysTf, new Vector3(5f, 0f, 26f), 1, 0);
        remote.enemyRegion = region;
        // The remote enemy attacks from 8 units away with shell 0, matching the shell prefab
        // registered above with id 0.
        remote.attackRadius = 8f;
        remote.attackShellId = 0;

        EnemyController patrol = NewEnemy("EnemyPatrol", region.enemysTf, new Vector3(-8f, 0f, 15f), 2, 1);
        patrol.enemyRegion = region;
        patrol.patrolRoute = region.patrolRoute;

        // the three barn attackers (east, north, south of the barn) wait (inactive) until the barn is attacked
        Vector3[] barnPots = { new Vector3(45f, 0f, 30f), new Vector3(30f, 0f, 50f), new Vector3(30f, 0f, 10f) };
        for (int i = 0; i < barnPots.Length; i++)
        {
            // The first attacker is named EnemyBarn and the others EnemyBarn1 and EnemyBarn2. Each
            // gets an alert radius of 20 and is added to the barn controller's list.
            EnemyController barnAttacker = NewEnemy(i == 0 ? "EnemyBarn" : "EnemyBarn" + i, lvTf, barnPots[i], 3, 0);
            barnAttacker.isAttackBarn = true;
            barnAttacker.alertRadius = 20f;
            barnAttacker.gameObject.SetActive(false);
            swc.barnController.attackers.Add(barnAttacker);
        }

        // the boss waits (inactive) until the assassination starts
        EnemyController boss = NewEnemy("EnemyBoss", lvTf, new Vector3(-20f, 0f, 30f), 4, 2);
        boss.isBoss = true;
        boss.gameObject.SetActive(false);
        swc.lvEditor.assassins.Add(boss);

        // The arena bull is placed under the world controller's own transform, not under the level
        // node.
        BuildArena(swc.transform, new Vector3(-40f, 0f, 0f));

        // villagers far off, hidden by distance
        HackBase.HideNode people = NewNode("AI_People_HideNode0", lvTf, new Vector3(0f, 0f, -60f)).gameObject.AddComponent<HackBase.HideNode>();
        // Takes the HideManager from lvEditor's object, so that object must carry one. The two
        // villagers stand at x 0 and x 3 on z -60.
        swc.lvEditor.GetComponent<HideManager>().AI_People_HideNode0 = people;
        for (int i = 0; i < 2; i++)
        {
            NewWorldObject("Villager" + i, people.transform, new Vector3(i * 3f, 0f, -60f), new Vector3(0.6f, 1.8f, 0.6f)).AddComponent<PeopleController>();
        }
    }

    /// <summary>
    /// Sets the parent first and the world position second, so pot is where the node ends up
    /// however its parent is placed.
    /// </summary>
    static Transform NewNode(string name, Transform parent, Vector3 pot)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.position = pot;
        return go.transform;
    }

    /// An enemy: body (collider, rigidbody, move controller, EnemyProperty) and a model with the
    /// clips and a ragdoll of hips, spine and head.
    static EnemyController NewEnemy(string name, Transform parent, Vector3 pot, int id, int lv)
    {
        GameObject go = NewWorldObject(name, parent, pot, new Vector3(0.8f, 1.8f, 0.8f));
        go.AddComponent<Rigidbody>();
        go.AddComponent<PeopleMoveController>();
        EnemyProperty property = go.AddComponent<EnemyProperty>();
        property.id = id;
        property.lv = lv;
        property.refreshTime = 10f;
        // The model is built before SetLayer, so the recursive call also puts Model, Hips, Spine
        // and Head on the Enemy layer. EnemyController is added last, after its property and model
        // exist.
        NewRagdollModel(go.transform, 0.9f);
        SetLayer(go.transform, LayerMask.NameToLayer(MLayer.Enemy));
        return go.AddComponent<EnemyController>();
    }

    /// <summary>
    /// Hips sit hipsHeight above the body, with a centred 0.6 cube collider and a drag of 2. Spine
    /// and Head follow 0.4 apart, each a plain node with a Rigidbody. For an enemy on the ground
    /// (hipsHeight 0.9), the hips are at y 0.9, the spine at 1.3 and the head at 1.7.
    /// </summary>
    static RagdollController NewRagdollModel(Transform body, float hipsHeight)
    {
        Transform model = NewNode("Model", body, body.position);
        model.gameObject.AddComponent<Animation>();
        model.gameObject.AddComponent<RagdollSmothToAnimation>();
        RagdollController rC = model.gameObject.AddComponent<RagdollController>();
        GameObject hips = NewWorldObject("Hips", model, body.position + Vector3.up * hipsHeight, new Vector3(0.6f, 0.6f, 0.6f));
        hips.GetComponent<BoxCollider>().center = Vector3.zero;
        hips.AddComponent<Rigidbody>().drag = 2f;
        hips.AddComponent<Renderer>();
        rC.rootTf = hips.transform;
        rC.characterTf = body;
        Transform spine = NewNode("Spine", hips.transform, hips.transform.position + Vector3.up * 0.4f);
        spine.gameObject.AddComponent<Rigidbody>();
        NewNode("Head", spine, spine.position + Vector3.up * 0.4f).gameObject.AddComponent<Rigidbody>();
        return rC;
    }

    /// <summary>
    /// Depth-first: sets tf's own layer, then the layer of each child's whole subtree.
    /// </summary>
    static void SetLayer(Transform tf, int layer)
    {
        tf.gameObject.layer = layer;
        for (int i = 0; i < tf.childCount; i++)
        {
            SetLayer(tf.GetChild(i), layer);
        }
    }

    /// The arena bull standing in the centre of its ring.
    static void BuildArena(Transform parent, Vector3 centre)
    {
        GameObject bull = NewWorldObject("FightBull", parent, centre, new Vector3(1.5f, 2f, 3f));
        bull.AddComponent<Rigidbody>();
        RagdollController rC = NewRagdollModel(bull.transform, 1f);
        FightBullController fBC = bull.AddComponent<FightBullController>();
        // The bull's controller takes its animation from the ragdoll model built just above.
        fBC.pAnimation = rC.animation;
    }
}
