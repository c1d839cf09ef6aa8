// NGUI stand-in: see README.md.
using UnityEngine;

/// Springs a panel's local position to target (the closer, the slower) and calls onFinished when
/// it arrives.
public class SpringPanel : MonoBehaviour
{
    public Vector3 target;
    public float strength = 10f;
    public System.Action onFinished;

    /// Starts (or redirects) the spring on go.
    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null)
        {
            sp = go.AddComponent<SpringPanel>();
        }
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.enabled = true;
        return sp;
    }

    void Update()
    {
        Vector3 pos = transform.localPosition;
        pos += (target - pos) * (1f - Mathf.Exp(-strength * Time.deltaTime));
        if ((target - pos).sqrMagnitude < 0.01f)
        {
            pos = target;
            enabled = false;
        }
        transform.localPosition = pos;
        if (!enabled && onFinished != null)
        {
            onFinished();
        }
    }
}
