/*
 * Forwards a message to Unity's Debug.Log.
 */
using UnityEngine;

public static class DebuggerUtil
{
    public static void Log(string msg)
    {
        Debug.Log(msg);
    }
}
