using UnityEngine;

/// <summary>
/// The old touch UI's world object ("World"): the start button resumes play, the view button
/// switches the camera between its views, and the camera follows the player in the chosen view.
/// </summary>
public class WorldController : MonoBehaviour
{
    public Camera viewCamera;

    // camera offset from the player, one per view: behind and above, then from high above
    public Vector3[] viewOffsets = new Vector3[] { new Vector3(0f, 6f, -10f), new Vector3(0f, 30f, -2f) };

    private int m_ViewId;

    public void OnStart()
    {
        GameInstance.Instance().OnBack();
        GameInstance.Instance().Resume();
    }

    public void OnSwitchView()
    {
        m_ViewId = (m_ViewId + 1) % viewOffsets.Length;
        UpdateView();
    }

    void LateUpdate()
    {
        UpdateView();
    }

    private void UpdateView()
    {
        GameObject player = SimulatorWorldController.instance.player;
        Vector3 pot = player.transform.position;
        viewCamera.transform.position = pot + viewOffsets[m_ViewId];
        viewCamera.transform.LookAt(pot);
    }
}
