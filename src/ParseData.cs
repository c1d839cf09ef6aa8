using UnityEngine;

public static class ParseData
{
}
