using UnityEngine;

public static class TALSALIOUtil
{
}
