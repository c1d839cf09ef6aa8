// NGUI stand-in: see README.md.
using UnityEngine;

/// A clipping panel that draws its widgets.
public class UIPanel : UIRect
{
    /// Asks for a redraw of the widgets; nothing is drawn in the stand-in.
    public void SetDirty()
    {
    }
}
