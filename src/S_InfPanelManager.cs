using UnityEngine;

/// <summary>
/// The play scene's information layer: the bull's talking dialog and the damage numbers.
/// </summary>
public class S_InfPanelManager : MonoBehaviour
{
    public TalkingDlg talkingDlgMgr;
    public PlayNumEffectManager playNumEffectMgr;

    public void Init()
    {
        talkingDlgMgr.Init();
    }
}
