using UnityEngine;

/// <summary>
/// The old touch UI's part of the player: the unbeatable button makes hits harmless for a while
/// (BullPlayerController.OnAttacked asks IsUnbeatable).
/// </summary>
public class PlayerController : MonoBehaviour
{
    public float unbeatableTime = 5f;

    private float m_UnbeatableLeft;

    public bool IsUnbeatable
    {
        get { return m_UnbeatableLeft > 0f; }
    }

    public void OnUnbeatable()
    {
        m_UnbeatableLeft = unbeatableTime;
    }

    void Update()
    {
        if (m_UnbeatableLeft > 0f)
        {
            m_UnbeatableLeft -= Time.deltaTime;
        }
    }
}
