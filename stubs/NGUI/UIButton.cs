// NGUI stand-in: see README.md.
using UnityEngine;

/// A clickable button; isEnabled false shows it disabled (touches do not reach it).
public class UIButton : MonoBehaviour
{
    public bool isEnabled = true;
}
