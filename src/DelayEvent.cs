using UnityEngine;

/// <summary>
/// One-shot delay: OnDelay runs once delayTime seconds have passed (see DelayEventManager).
/// Events come from the shared pool DelayEvent.Instance().pools.
/// </summary>
public class DelayEvent
{
    public delegate void Delegate_OnDelay();

    private static DelayEvent m_Instance;
    public static DelayEvent Instance()
    {
        if (m_Instance == null)
        {
            m_Instance = new DelayEvent();
            m_Instance.pools = new ObjectPool<DelayEvent>(4, 2);
            m_Instance.pools.NewObject = NewDelayEvent;
            m_Instance.pools.Init();
        }
        return m_Instance;
    }

    static DelayEvent NewDelayEvent()
    {
        return new DelayEvent();
    }

    public ObjectPool<DelayEvent> pools;

    public float delayTime;
    public Delegate_OnDelay OnDelay;
}
