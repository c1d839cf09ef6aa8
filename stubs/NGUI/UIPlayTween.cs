// NGUI stand-in: see README.md.
using System.Collections.Generic;
using UnityEngine;

/// Plays the tweens of group tweenGroup on tweenTarget (this object if none) and its children from
/// their beginning; when they have all ended, sends callWhenFinished to eventReceiver.
public class UIPlayTween : MonoBehaviour
{
    public GameObject tweenTarget;
    public int tweenGroup;
    public GameObject eventReceiver;
    public string callWhenFinished;

    private List<UITweener> m_Playing;

    public void Play(bool forward)
    {
        GameObject go = tweenTarget != null ? tweenTarget : gameObject;
        m_Playing = new List<UITweener>();
        foreach (UITweener tw in go.GetComponentsInChildren<UITweener>(true))
        {
            if (tw.tweenGroup == tweenGroup)
            {
                tw.Play(forward);
                tw.ResetToBeginning();
                m_Playing.Add(tw);
            }
        }
    }

    void Update()
    {
        if (m_Playing == null)
        {
            return;
        }
        foreach (UITweener tw in m_Playing)
        {
            if (tw != null && tw.enabled)
            {
                return;
            }
        }
        m_Playing = null;
        if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
        {
            eventReceiver.SendMessage(callWhenFinished);
        }
    }
}
