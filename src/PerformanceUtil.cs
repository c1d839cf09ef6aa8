using UnityEngine;

public static class PerformanceUtil
{
}
