using UnityEngine;

public class GRunningData
{
}
