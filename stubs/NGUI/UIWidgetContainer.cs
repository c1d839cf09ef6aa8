// NGUI stand-in: see README.md.
using UnityEngine;

/// Base of the UI parts that hold widgets (grid, progress bar).
public class UIWidgetContainer : MonoBehaviour
{
}
