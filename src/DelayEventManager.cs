using UnityEngine;

public class DelayEventManager
{
}
