using UnityEngine;

/// <summary>
/// Interval timer driven by its owner's Update: OnTime fires each time the interval has passed.
/// </summary>
public class MTime
{
    public delegate void Delegate_OnTime();
    public Delegate_OnTime OnTime;

    private float m_Interval;
    private float m_Time;
    private bool m_Pause;

    public MTime(float interval)
    {
        m_Interval = interval;
    }

    public void Init()
    {
        m_Time = 0;
        m_Pause = false;
    }

    /// <summary>
    /// Runs again from the start; atOnce makes the next Update fire straight away.
    /// </summary>
    public void Restart(bool atOnce)
    {
        m_Time = atOnce ? m_Interval : 0;
        m_Pause = false;
    }

    public void Pause()
    {
        m_Pause = true;
    }

    public void Update()
    {
        if (m_Pause)
        {
            return;
        }
        m_Time += Time.deltaTime;
        if (m_Time >= m_Interval)
        {
            // The rest carries into the next interval.
            m_Time -= m_Interval;
            if (OnTime != null)
            {
                OnTime();
            }
        }
    }
}
