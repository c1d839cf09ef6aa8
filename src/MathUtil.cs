using UnityEngine;

public static class MathUtil
{
}
