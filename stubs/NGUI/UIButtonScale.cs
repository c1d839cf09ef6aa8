// NGUI stand-in: see README.md.
using UnityEngine;

/// Scales a button while pressed (switched on and off through enabled; nothing is drawn).
public class UIButtonScale : MonoBehaviour
{
}
