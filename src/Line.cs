using UnityEngine;

/// <summary>
/// One straight stretch of the navigation track, from startPosition to endPosition.
/// </summary>
public class Line
{
    public Vector3 startPosition;
    public Vector3 endPosition;
    public float length;

    /// <summary>
    /// The length from the two ends; call after setting them.
    /// </summary>
    public void Init()
    {
        length = (endPosition - startPosition).magnitude;
    }
}
