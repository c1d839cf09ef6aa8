// NGUI stand-in: see README.md.
using UnityEngine;

/// Base of the tweens: while enabled, after delay seconds, moves its factor from 0 to 1 over
/// duration seconds (PingPong turns back), hands each factor to OnUpdate, and
/// at the end of a Once tween disables itself and sends callWhenFinished to eventReceiver.
public abstract class UITweener : MonoBehaviour
{
    public enum Style
    {
        Once,
        PingPong,
    }

    public Style style = Style.Once;
    public float delay;
    public float duration = 1f;
    /// UIPlayTween plays the tweens of the group it is given.
    public int tweenGroup;
    public GameObject eventReceiver;
    public string callWhenFinished;

    private float m_Factor;
    private float m_Direction = 1f;
    private float m_DelayLeft;
    private bool m_Started;

    void Update()
    {
        float dt = Time.deltaTime;
        if (!m_Started)
        {
            m_Started = true;
            m_DelayLeft = delay;
        }
        if (m_DelayLeft > 0f)
        {
            m_DelayLeft -= dt;
            if (m_DelayLeft > 0f)
            {
                return;
            }
            dt = -m_DelayLeft;
        }
        m_Factor += (duration > 0f ? dt / duration : 1f) * m_Direction;
        if (style == Style.PingPong && (m_Factor > 1f || m_Factor < 0f))
        {
            m_Factor = m_Factor > 1f ? 2f - m_Factor : -m_Factor;
            m_Direction = -m_Direction;
        }
        if (style == Style.Once && (m_Factor >= 1f || m_Factor <= 0f))
        {
            m_Factor = Mathf.Clamp01(m_Factor);
            OnUpdate(m_Factor, true);
            enabled = false;
            if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
            {
                eventReceiver.SendMessage(callWhenFinished);
            }
            return;
        }
        OnUpdate(m_Factor, false);
    }

    /// Back to the start of the current direction (the delay counts again).
    public void ResetToBeginning()
    {
        m_Started = false;
        m_Factor = m_Direction < 0f ? 1f : 0f;
        OnUpdate(m_Factor, false);
    }

    public void PlayForward()
    {
        Play(true);
    }

    /// Plays towards 1 (forward) or back towards 0.
    public void Play(bool forward)
    {
        m_Direction = forward ? 1f : -1f;
        enabled = true;
    }

    /// Applies the tween at factor (0..1).
    protected abstract void OnUpdate(float factor, bool isFinished);
}
