// NGUI stand-in: see README.md.
using UnityEngine;

/// A progress bar with a thumb.
public class UISlider : UIProgressBar
{
}
