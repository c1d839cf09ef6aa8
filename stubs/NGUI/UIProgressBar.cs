// NGUI stand-in: see README.md.
using UnityEngine;

/// A bar filled to value (0..1), full at first.
public class UIProgressBar : MonoBehaviour
{
    private float m_Value = 1f;

    public float value
    {
        get { return m_Value; }
        set { m_Value = Mathf.Clamp01(value); }
    }
}
