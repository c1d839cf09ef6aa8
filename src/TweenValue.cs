using UnityEngine;

/// <summary>
/// The game's own tween of a plain number: value goes from `from` to `to` as the tween plays.
/// </summary>
public class TweenValue : UITweener
{
    public float from;
    public float to = 1f;
    public float value;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = from + (to - from) * factor;
    }
}
