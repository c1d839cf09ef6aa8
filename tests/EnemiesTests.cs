// Enemies (J14), the arena bull (J15) and ragdolls (J19), then the rules they rest on.
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class EnemiesTests
{
    static SimulatorWorldController Swc
    {
        get { return SimulatorWorldController.instance; }
    }

    static GRunningData RunData
    {
        get { return GameData.Instance().gRunningData; }
    }

    static EnemyController FindEnemy(string name)
    {
        return Swc.lvEditor.GetComponentsInChildren<EnemyController>(true).First(e => e.name == name);
    }

    static EnemyAI AI(EnemyController eC)
    {
        return (EnemyAI)typeof(EnemyController).GetField("enemyAI", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(eC);
    }

    static void PutPlayer(float x, float z)
    {
        Swc.BPC.transform.position = new Vector3(x, 0f, z);
    }

    /// Endless play with the player at the region's corner: the region's enemies wake up.
    static void StartInRegion()
    {
        TestScene.Start("endless");
        PutPlayer(14f, 11f);
        TestScene.Frames(1);
    }

    /// The bubble says one of the three lines of event id.
    static void AssertTalk(int id)
    {
        string said = GameObject.Find("Talk").GetComponent<UILabel>().text;
        Assert.Contains(said, Enumerable.Range(0, 3).Select(r => CTalkingData.GetCTalkingData_Outer(id, r).m_Dsp));
    }

    static int ActiveCount<T>() where T : Component
    {
        return Object.FindObjectsOfType<T>().Length;
    }

    [Fact]
    public void J14_PlayerKillsEnemy_DropCountsLevelTaskAndRevive()
    {
        TestScene.Start("story", 1);   // level task: kill 5 aliens
        GameInstance.Instance().OnBack();
        TestScene.Frames(1);
        EnemyController eC = FindEnemy("EnemyClose");
        Assert.False(eC.gameObject.activeSelf);   // asleep while the player is out of its region

        PutPlayer(-3f, 18f);   // in the region, the enemy 2 ahead
        TestScene.Frames(1);
        Assert.True(eC.gameObject.activeSelf);
        Scene.Send("SimulatorWorld", "OnAttack", null);
        Assert.Equal(10, RunData.hurt);
        Assert.Equal(0.5f, Swc.UIRoot3DTf.GetComponentInChildren<UISlider>().value, 3);
        Assert.Contains("NumEffect: -10", Scene.Screen());
        Scene.Send("SimulatorWorld", "OnAttack", null);
        Assert.True(eC.IsDied());

        TestScene.Frames((int)(EnemyAI.DIE_TIME / 0.1f) + 1);
        Assert.False(eC.gameObject.activeSelf);
        Assert.Equal(1, RunData.killAlienNum);
        Assert.Equal(1, GameData.Instance().depotData.parts[0]);   // sure before the weapon tutorial is over
        Assert.Equal(1, ActiveCount<ChestController>());
        Assert.Equal(1, ActiveCount<FoodController>());
        Assert.Equal(1, GameInstance.Instance().AchMgr.achs[5].CurNum);
        Assert.Equal(1, GameInstance.Instance().TaskMgr.lvTaskMgr.CurTask.CurNum);

        PutPlayer(10f, 29f);   // out of its alert radius: revived, it forgets where the player was
        for (int i = 0; i < 100 && !eC.gameObject.activeSelf; i++)
        {
            TestScene.Frames(1);   // refreshTime 10 s
        }
        Assert.False(AI(eC).isTargetInAlertRegion);
        Assert.False(eC.IsDied());

        float hp = RunData.hpPercent;
        PutPlayer(-3f, 21.5f);   // ahead: it starts an attack
        TestScene.Frames(2);
        Scene.Send("SimulatorWorld", "OnResetPosition", null);   // gone before the blow lands
        TestScene.Frames(10);
        Assert.Equal(hp, RunData.hpPercent);
    }

    [Fact]
    public void J15_ArenaBull_StartChargeTurnsVictory()
    {
        TestScene.Start("endless");
        FightBullController fBC = GameObject.Find("FightBull").GetComponent<FightBullController>();
        PutPlayer(-30f, 0f);   // in the ring, 10 from the bull
        TestScene.Frames(1);
        Assert.Contains("TipText: START", Scene.Screen());
        TestScene.Frames(40);
        Assert.True(Swc.BPC.transform.position.x > -30f);   // charged and knocked away
        AssertTalk(15);

        // each horn hit throws it out of the ring: it loses a round and gets up in the centre
        for (int turn = 2; turn <= fBC.maxFailTimes + 1; turn++)
        {
            PutPlayer(fBC.ActualPot.x + 2f, fBC.ActualPot.z);
            Swc.BPC.transform.forward = new Vector3(-1f, 0f, 0f);
            Scene.Send("SimulatorWorld", "OnAttack", null);
            TestScene.Frames(3);
            Assert.Contains(turn > fBC.maxFailTimes ? "TipText: VICTORY" : "TipText: TURN " + turn, Scene.Screen());
            TestScene.Frames(70);
        }
        Assert.False(fBC.gameObject.activeSelf);
        Assert.Equal(fBC.maxFailTimes, GameInstance.Instance().AchMgr.achs[1].CurNum);
    }

    [Fact]
    public void J19_ClosedRagdollBlendsBackAndReportsOver()
    {
        StartInRegion();
        EnemyController eC = FindEnemy("EnemyClose");
        RagdollController rC = eC.GetComponentInChildren<RagdollController>();
        Transform spine = rC.rootTf.GetChild(0);
        Vector3 rest = spine.localPosition;

        eC.OnAttacked(Swc.BPC.transform, Vector3.forward, 1f, 0f, AttackEffect.KNOCK_DOWN);
        Assert.True(rC.IsRagdoll);
        Assert.False(rC.animation.isPlaying);
        Assert.False(rC.rootTf.rigidbody.isKinematic);
        Assert.True(eC.rigidbody.isKinematic);   // its own body stays where it fell
        spine.localPosition = rest + new Vector3(0.5f, -0.3f, 0f);   // where the fall left it

        TestScene.Frames((int)(EnemyAI.RAGDOLL_TIME / 0.1f) + 1);
        Assert.False(rC.IsRagdoll);
        Assert.True(rC.rootTf.rigidbody.isKinematic);
        Assert.False(eC.rigidbody.isKinematic);
        Assert.True(rC.animation.IsPlaying("idle"));
        Assert.True(rC.IsBlending);

        // each frame the clip puts the bone at its rest pose; the blend eases there from the fall
        float last = float.MaxValue;
        for (int i = 0; i < 12 && rC.IsBlending; i++)
        {
            spine.localPosition = rest;
            TestScene.Frames(1);
            float dst = (spine.localPosition - rest).magnitude;
            Assert.True(dst <= last);
            last = dst;
        }
        Assert.False(rC.IsBlending);
        Assert.True(last < 0.01f);
        TestScene.Frames(1);
        Assert.Equal(EnemyAI.State.IDLE, typeof(EnemyAI).GetField("state", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AI(eC)));
    }

    [Fact]
    public void AlertAndAttackRanges_ViewField_RegionSleep()
    {
        StartInRegion();
        EnemyController eC = FindEnemy("EnemyClose");   // at (-3, 20) facing +z, alert 10, attack 2
        EnemyAI ai = AI(eC);

        PutPlayer(-3f, 11f);
        Assert.True(eC.IsInBossAlerttRegion());
        Assert.False(ai.isTargetInAttackRegion);
        PutPlayer(-3f, 21.5f);   // ahead
        eC.IsInBossAlerttRegion();
        Assert.True(ai.isTargetInAttackRegion);
        PutPlayer(-3f, 18.5f);   // as close, behind
        eC.IsInBossAlerttRegion();
        Assert.False(ai.isTargetInAttackRegion);
        PutPlayer(10f, 29f);
        Assert.False(eC.IsInBossAlerttRegion());

        PutPlayer(-3f, 11f);
        TestScene.Frames(3);
        Assert.True(eC.transform.position.z < 20f);

        PutPlayer(0f, -20f);   // out of the region: back to its spawn, then asleep
        TestScene.Frames(40);
        Assert.False(eC.gameObject.activeSelf);
        Assert.True((eC.transform.position - new Vector3(-3f, 0f, 20f)).magnitude <= 0.5f);
    }

    [Fact]
    public void BarnAttacker_HitsBarnUnlessPlayerSeenAndReachable()
    {
        TestScene.Start("story", 3);   // guard the barn: the attacker comes
        GameInstance.Instance().OnBack();
        EnemyController eC = FindEnemy("EnemyBarn");
        bool barnHit = false;   // a hit leaves its effect at the barn
        for (int i = 0; i < 60; i++)
        {
            TestScene.Frames(1);
            GameObject effect = GameObject.Find("AttackedEffect_S(Clone)");
            barnHit |= effect != null && effect.transform.position == Swc.barnController.AttackedPot;
        }
        Assert.True(barnHit);
        Assert.Equal(1f, RunData.hpPercent, 3);

        PutPlayer(eC.transform.position.x + 1.5f, eC.transform.position.z);
        GameObject wall = new GameObject("Wall");
        wall.transform.position = eC.transform.position + new Vector3(0.9f, 0f, 0f);
        wall.AddComponent<BoxCollider>().size = new Vector3(0.2f, 4f, 4f);
        TestScene.Frames(20);
        Assert.Equal(1f, RunData.hpPercent, 3);   // the wall hides the player: still the barn

        Object.Destroy(wall);
        TestScene.Frames(20);
        Assert.True(RunData.hpPercent < 1f);
    }

    [Fact]
    public void AttackStyle_ByAttackRadius_RemoteShellHitsOnLanding()
    {
        StartInRegion();
        EnemyController eC = FindEnemy("EnemyClose");
        eC.alertRadius = 0f;   // its own AI stays idle
        PutPlayer(-3f, 21.5f);
        Assert.False(eC.IsRemoteAttack());
        eC.AttackPlayer();
        Assert.Equal(0.98f, RunData.hpPercent, 3);   // close: at once
        AssertTalk(10);

        eC.attackRadius = 3.5f;
        Assert.True(eC.IsRemoteAttack());
        PutPlayer(-3f, 23.5f);
        eC.AttackPlayer();
        Assert.Equal(1, ActiveCount<EnemyAttackShell>());
        Assert.Equal(0.98f, RunData.hpPercent, 3);
        GameObject.Find("Talk").GetComponent<UILabel>().text = "";
        TestScene.Frames(3);
        Assert.Equal(0.96f, RunData.hpPercent, 3);
        AssertTalk(10);   // the shell that hits the bull speaks too
        Assert.Equal(0, ActiveCount<EnemyAttackShell>());   // back in its pool

        eC.AttackPlayer();
        PutPlayer(-3f, 11f);   // moved away before it lands: a miss
        TestScene.Frames(3);
        Assert.Equal(0.96f, RunData.hpPercent, 3);
        Assert.Equal(0, ActiveCount<EnemyAttackShell>());
    }

    [Fact]
    public void Damage_TruncatedForHurtAndNumbers()
    {
        StartInRegion();
        EnemyController eC = FindEnemy("EnemyClose");   // health 20
        eC.OnAttacked(Swc.BPC.transform, Vector3.forward, 1f, 0.5f, AttackEffect.NONE);
        Assert.Equal(0, RunData.hurt);
        Assert.DoesNotContain("NumEffect", Scene.Screen());
        Assert.Equal(0.975f, Swc.UIRoot3DTf.GetComponentInChildren<UISlider>().value, 3);
        eC.OnAttacked(Swc.BPC.transform, Vector3.forward, 1f, 2.7f, AttackEffect.NONE);
        Assert.Equal(2, RunData.hurt);
        Assert.Contains("NumEffect: -2", Scene.Screen());
        Assert.False(eC.IsDied());
    }

    // J26: the weakest tier loads no effects; a blow still lands, with none placed.
    [Fact]
    public void WeakestTierBlowPlacesNoEffect()
    {
        PerformanceUtil.IsWorstConfigure = true;
        try
        {
            StartInRegion();
            FindEnemy("EnemyClose").OnAttacked(Swc.BPC.transform, Vector3.forward, 1f, 5f, AttackEffect.NONE);
            Assert.Equal(5, RunData.hurt);
        }
        finally
        {
            PerformanceUtil.IsWorstConfigure = false;
        }
    }

    [Fact]
    public void Drops_RolledFromRates_ChestOnlyWithParts_FoodAlways()
    {
        StartInRegion();
        GameData.Instance().settingData.tutorial_Weapon_Over = true;
        float[] rate = EnemyDropRateData.enemyDrapRatas[0].rate;
        for (int i = 0; i < rate.Length; i++)
        {
            rate[i] = 0f;
        }

        EnemyController eC = FindEnemy("EnemyClose");
        eC.OnAttacked(Swc.BPC.transform, Vector3.forward, 1f, 100f, AttackEffect.NONE);
        TestScene.Frames((int)(EnemyAI.DIE_TIME / 0.1f) + 1);
        Assert.Equal(0, ActiveCount<ChestController>());
        Assert.Equal(0, GameData.Instance().depotData.parts.Sum());
        Assert.Equal(1, ActiveCount<FoodController>());

        rate[7] = 1f;   // enemy 1 adds x1
        eC = FindEnemy("EnemyRemote");
        eC.OnAttacked(Swc.BPC.transform, Vector3.forward, 1f, 100f, AttackEffect.NONE);
        TestScene.Frames((int)(EnemyAI.DIE_TIME / 0.1f) + 1);
        Assert.Equal(1, ActiveCount<ChestController>());
        Assert.Equal(1, GameData.Instance().depotData.parts[7]);
        Assert.Equal(1, GameData.Instance().depotData.parts.Sum());

        FoodController food = Object.FindObjectsOfType<FoodController>().First(f => f.transform.position.z > 25f);
        PutPlayer(eC.transform.position.x, eC.transform.position.z);   // walks over the chest and food
        TestScene.Frames(1);
        Assert.Equal(0, ActiveCount<ChestController>());
        Assert.Equal(1, ActiveCount<FoodController>());
        Assert.Same(food, ResourceMgr.Instance().m_FoodController_Pools[1].Obtain());   // back in its own pool
    }
}
