using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs added delay events: each Update takes the frame time off them, fires those that are due
/// once and gives them back to the pool.
/// </summary>
public class DelayEventManager
{
    private List<DelayEvent> m_Events = new List<DelayEvent>();

    public void Init()
    {
        m_Events.Clear();
    }

    public void AddDelayEvent(DelayEvent delayEvent)
    {
        m_Events.Add(delayEvent);
    }

    public void Update()
    {
        // Copied, so an event fired here may add a new one.
        DelayEvent[] events = m_Events.ToArray();
        foreach (DelayEvent e in events)
        {
            e.delayTime -= Time.deltaTime;
            if (e.delayTime <= 0)
            {
                m_Events.Remove(e);
                DelayEvent.Delegate_OnDelay onDelay = e.OnDelay;
                e.OnDelay = null;
                DelayEvent.Instance().pools.Free(e);
                if (onDelay != null)
                {
                    onDelay();
                }
            }
        }
    }
}
