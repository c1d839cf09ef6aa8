using UnityEngine;

public static class M3DUtil
{
    /// <summary>
    /// Shows or hides the item's object; recursively also sets every child.
    /// </summary>
    public static void SetItemVisible(Component item, bool visible, bool recursively)
    {
        if (recursively)
        {
            item.gameObject.SetActiveRecursively(visible);
        }
        else
        {
            item.gameObject.SetActive(visible);
        }
    }

    /// <summary>
    /// Zero local position and rotation, unit scale (after parenting).
    /// </summary>
    public static void InitLocalTf(Transform tf)
    {
        tf.localPosition = Vector3.zero;
        tf.localRotation = Quaternion.identity;
        tf.localScale = Vector3.one;
    }
}
