// NGUI stand-in: see README.md.
using UnityEngine;

/// Base of the drawn UI elements (labels, sprites). Nothing is drawn here.
public class UIWidget : UIRect
{
}
