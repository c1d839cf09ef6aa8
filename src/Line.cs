using UnityEngine;

public class Line
{
}
