// NGUI stand-in: see README.md.
using UnityEngine;

/// Scales a button while pressed (switched on and off through enabled; nothing is drawn).
/// No press comes here, so while on it holds the button at the scale it had at start.
public class UIButtonScale : MonoBehaviour
{
    Vector3 m_Scale;

    void Awake()
    {
        m_Scale = transform.localScale;
    }

    void Update()
    {
        transform.localScale = m_Scale;
    }
}
