using UnityEngine;

public static class DeviceUtil
{
}
