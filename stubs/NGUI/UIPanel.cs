// NGUI stand-in: see README.md.
using UnityEngine;

public class UIPanel : UIRect
{
}
