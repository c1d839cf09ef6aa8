/*
 * ShowEffect takes a label from the free stack, or makes one when it is empty, and queues an
 * effect. Update runs down each effect's delay with its label hidden, then lifts the label by RISE
 * over SHOW_TIME. Free then hides the label and pushes it back onto the stack for reuse.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Numbers that rise over a point of the UI and vanish: damage (type 0, "-n") or a gain ("+n"),
/// each after its delay, for SHOW_TIME; 0 shows nothing.
/// </summary>
public class PlayNumEffectManager : MonoBehaviour
{
    public const int TYPE_DAMAGE = 0;
    public const float SHOW_TIME = 1f;
    public const float RISE = 0.3f;

    class NumEffect
    {
        public UILabel label;
        public Vector3 pot;
        public float delay;
        public float t;
    }

    private List<NumEffect> m_Effects = new List<NumEffect>();
    private Stack<UILabel> m_FreeLabels = new Stack<UILabel>();

    public void ShowEffect(int numType, int num, Vector3 pot, float delayTime)
    {
        // A number of 0 (e.g. a damage of 0.5 truncated) shows nothing.
        if (num <= 0)
        {
            return;
        }
        NumEffect effect = new NumEffect();
        effect.label = m_FreeLabels.Count > 0 ? m_FreeLabels.Pop() : NewLabel();
        effect.label.text = (numType == TYPE_DAMAGE ? "-" : "+") + num;
        effect.pot = pot;
        effect.delay = delayTime;
        effect.label.gameObject.SetActive(delayTime <= 0);
        effect.label.transform.position = pot;
        m_Effects.Add(effect);
    }

    UILabel NewLabel()
    {
        GameObject go = new GameObject("NumEffect");
        go.transform.parent = transform;
        return go.AddComponent<UILabel>();
    }

    void Update()
    {
        // Walks backward so that Free's RemoveAt(i) does not skip the entry that follows.
        for (int i = m_Effects.Count - 1; i >= 0; i--)
        {
            NumEffect effect = m_Effects[i];
            if (effect.delay > 0)
            {
                effect.delay -= Time.deltaTime;
                // The label appears in the frame its delay reaches zero, and rising starts the
                // next frame.
                effect.label.gameObject.SetActive(effect.delay <= 0);
                continue;
            }
            effect.t += Time.deltaTime;
            // The rise is linear: with RISE 0.3 and SHOW_TIME 1, after 0.5 s the label sits 0.15
            // above pot.
            effect.label.transform.position = effect.pot + Vector3.up * (RISE * effect.t / SHOW_TIME);
            if (effect.t >= SHOW_TIME)
            {
                Free(i);
            }
        }
    }

    void Free(int i)
    {
        UILabel label = m_Effects[i].label;
        label.gameObject.SetActive(false);
        m_FreeLabels.Push(label);
        m_Effects.RemoveAt(i);
    }
}
