using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;
public class ScratchEnemies
{
    readonly ITestOutputHelper o; public ScratchEnemies(ITestOutputHelper o) { this.o = o; }
    void F(int n) { TestScene.Frames(n); }
    [Fact]
    public void Trace()
    {
        TestScene.Start("endless");
        var swc = SimulatorWorldController.instance;
        var fBC = GameObject.Find("FightBull").GetComponent<FightBullController>();
        System.Action log = () => o.WriteLine("P " + swc.BPC.transform.position + " bull " + fBC.transform.position + " act " + fBC.ActualPot + " rag " + fBC.IsRagdoll + " msg " + swc.IHM.Message);
        for (int t = 0; t < 5; t++) {
        Scene.Send("Bull", "OnDrag", "-1,0"); F(1);
        while (swc.BPC.transform.position.x > -34.5f) F(1);
        Scene.Send("Bull", "OnDrag", "0,0");
        log();
        Scene.Send("SimulatorWorld", "OnTongue", null); log();
        Scene.Send("Bull", "OnDrag", "1,0"); F(1);
        while (swc.BPC.transform.position.x < -14f) F(1);
        Scene.Send("Bull", "OnDrag", "0,0"); log();
        Scene.Send("SimulatorWorld", "OnTongue", null); log();
        F(55); log();
        }
    }
}
