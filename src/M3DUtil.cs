using UnityEngine;

public static class M3DUtil
{
}
