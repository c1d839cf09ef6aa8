// NGUI stand-in: see README.md.
using UnityEngine;

/// A bar filled to value (0..1).
public class UIProgressBar : MonoBehaviour
{
    private float m_Value;

    public float value
    {
        get { return m_Value; }
        set { m_Value = Mathf.Clamp01(value); }
    }
}
