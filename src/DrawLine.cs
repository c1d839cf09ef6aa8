/*
 * Builds Navigation's line list from this object's child transforms at Awake, before
 * Navigation.InitTrackLengths runs, and draws the same lines as gizmos. Each line starts at a
 * transform named "p0" and ends at the next transform in GetComponentsInChildren order.
 */
using UnityEngine;

public class DrawLine : MonoBehaviour
{
	public int startLineIndex;

    void Awake ()
    {
        Navigation.startLineIndex = startLineIndex;
        GetLines();
        Navigation.InitTrackLengths();
	}

	void Start () {
	}

	void Update () {
	}

	void OnDrawGizmos()
    {
        // GetComponentsInChildren also returns this object's own transform, first.
        Transform[] controlPoints = base.gameObject.GetComponentsInChildren<Transform>();
         Gizmos.color = Color.red;
         
        for (int i = 0; i < controlPoints.Length; i++)
        {
            if (controlPoints[i].gameObject.name == "p0")
            {
             Gizmos.DrawLine (controlPoints[i].position, controlPoints[i + 1].position);
         	 Gizmos.DrawSphere(controlPoints[i].position, 1.0f);
         	 Gizmos.DrawSphere(controlPoints[i + 1].position, 1.0f);
            }
        }
    }
    void GetLines()
    {
        Transform[] points = base.gameObject.GetComponentsInChildren<Transform>();
        // The root transform is excluded, and three transforms are counted per line. For example,
        // a root plus six children gives 2 lines.
        Navigation.lineCount = (points.Length - 1) / 3;
        Navigation.lines = new Line[Navigation.lineCount];
        int index = 0;
        for (int i = 0; i < points.Length; i++)
        {
            if (points[i].name == "p0")
            {
                Navigation.lines[index] = new Line();
                Navigation.lines[index].startPosition = points[i].transform.position;
                // Each "p0" must be followed by another transform in hierarchy order, which
                // becomes its end point.
                Navigation.lines[index].endPosition = points[i + 1].transform.position;
                Navigation.lines[index].Init();
                index++;
            }
        }
    }
}
