using UnityEngine;

public class TweenValue : UITweener
{
}
