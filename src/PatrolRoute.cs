using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A patrol route: its children in order are the points; pingPong walks back along them instead
/// of going round.
/// </summary>
public class PatrolRoute : MonoBehaviour
{
    public bool pingPong;

    public List<Vector3> GetRoute()
    {
        List<Vector3> points = new List<Vector3>();
        for (int i = 0; i < transform.childCount; i++)
        {
            points.Add(transform.GetChild(i).position);
        }
        return points;
    }
}
