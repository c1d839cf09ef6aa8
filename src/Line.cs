using UnityEngine;

/// <summary>
/// One straight stretch of the navigation track, from startPosition to endPosition.
/// </summary>
public class Line
{
    public Vector3 startPosition;
    public Vector3 endPosition;
    public Vector3 direction;
    public float length;

    /// <summary>
    /// Direction (unit) and length from the two ends; call after setting them.
    /// </summary>
    public void Init()
    {
        Vector3 v = endPosition - startPosition;
        length = v.magnitude;
        direction = length > 0f ? v / length : Vector3.zero;
    }
}
