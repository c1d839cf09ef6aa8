using UnityEngine;

public class BackpackManager
{
}
