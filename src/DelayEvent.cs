using UnityEngine;

public class DelayEvent
{
}
