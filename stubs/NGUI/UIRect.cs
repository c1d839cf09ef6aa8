// NGUI stand-in: see README.md.
using UnityEngine;

/// A rectangle of the UI: its four edge anchors and its parent rectangle.
public class UIRect : MonoBehaviour
{
    /// One edge's anchor: the transform it follows and the pixel offset from it.
    [System.Serializable]
    public class AnchorPoint
    {
        public Transform target;
        public int absolute;
    }

    public AnchorPoint leftAnchor = new AnchorPoint();
    public AnchorPoint rightAnchor = new AnchorPoint();
    public AnchorPoint bottomAnchor = new AnchorPoint();
    public AnchorPoint topAnchor = new AnchorPoint();

    /// The nearest rectangle above this one in the hierarchy, or null.
    public UIRect parent
    {
        get
        {
            for (Transform t = transform.parent; t != null; t = t.parent)
            {
                UIRect rect = t.GetComponent<UIRect>();
                if (rect != null)
                {
                    return rect;
                }
            }
            return null;
        }
    }
}
