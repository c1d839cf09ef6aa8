// NGUI stand-in: see README.md.
using UnityEngine;

/// Lays its children out in cells of cellWidth x cellHeight, in a row or a column.
public class UIGrid : MonoBehaviour
{
    public enum Arrangement
    {
        Horizontal,
        Vertical,
    }

    public Arrangement arrangement = Arrangement.Horizontal;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
}
