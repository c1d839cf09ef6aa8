using UnityEngine;

/// <summary>
/// Sets the loaded level up: the grid collision layers and the distance hiding.
/// </summary>
public class LvResourceMgr
{
    public static void Load()
    {
        ObjectLayerManager.InitColideLayer();
        ObjectLayerManager.SetIgnoreLayer();
        ObjectLayerManager.UpdateLayer();
        SimulatorWorldController.instance.InitHideManager();
    }
}
