using UnityEngine;

public static class DebuggerUtil
{
}
