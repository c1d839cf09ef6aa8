using UnityEngine;

/// <summary>
/// Sets the loaded level up: the grid collision layers and the distance hiding.
/// </summary>
public class LvResourceMgr
{
    public static void Load()
    {
        // the new level's objects (barn, cars) add themselves in their Start
        ObjectLayerManager.gameObjects.Clear();
        ObjectLayerManager.InitColideLayer();
        ObjectLayerManager.SetIgnoreLayer();
        SimulatorWorldController.instance.InitHideManager();
    }
}
