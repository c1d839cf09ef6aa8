// NGUI stand-in: see README.md.
using UnityEngine;

/// Tweens the local scale from `from` to `to`.
public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        transform.localScale = from + (to - from) * factor;
    }
}
