// NGUI stand-in: see README.md.
using UnityEngine;

/// The dragged content of a scrolling panel: its local position is the scroll.
public class UIScrollView : MonoBehaviour
{
}
