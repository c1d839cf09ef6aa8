using UnityEngine;

public static class TxtReadUtil
{
}
