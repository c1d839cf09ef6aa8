/*
 * Shows and hides the tutorial's step label; Awake registers the instance and starts with the
 * label hidden.
 */
using UnityEngine;

/// <summary>
/// The tutorial's step text in the play scene.
/// </summary>
public class TutorialPanelManager : MonoBehaviour
{
    private static TutorialPanelManager m_Instance;

    /// <summary>
    /// Gives null until an Awake has run, and a later Awake replaces the earlier instance.
    /// </summary>
    public static TutorialPanelManager Instance()
    {
        return m_Instance;
    }

    public UILabel dsp_Label;

    void Awake()
    {
        m_Instance = this;
        HidDsp();
    }

    public void ShowDsp(string dsp)
    {
        M3DUtil.SetItemVisible(dsp_Label, true, true);
        dsp_Label.text = dsp;
    }

    public void HidDsp()
    {
        M3DUtil.SetItemVisible(dsp_Label, false, true);
    }
}
