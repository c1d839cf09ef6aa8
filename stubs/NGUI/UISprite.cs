// NGUI stand-in: see README.md.
using UnityEngine;

/// An image from the atlas, by name; fillAmount is the filled part (0..1) of a filled sprite.
public class UISprite : UIWidget
{
    public string spriteName = "";
    public float fillAmount = 1f;
}
