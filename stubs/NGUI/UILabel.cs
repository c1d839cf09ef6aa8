// NGUI stand-in: see README.md.
using UnityEngine;

/// A text on the screen.
public class UILabel : UIWidget
{
    public string text = "";
}
