// NGUI stand-in: see README.md.
using UnityEngine;

/// Base of UIButton (the colour states are not drawn here).
public class UIButtonColor : MonoBehaviour
{
}
