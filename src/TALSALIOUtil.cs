using System.Text.RegularExpressions;
using UnityEngine;

public static class TALSALIOUtil
{
    /// <summary>
    /// True when dir lies inside the view field of viewAngle degrees centred on forward.
    /// </summary>
    public static bool IsInViewFeild(Vector3 forward, Vector3 dir, float viewAngle)
    {
        return Vector3.Angle(forward, dir) <= viewAngle / 2f;
    }

    /// <summary>
    /// True when pot is inside the collider's bounds seen from above (y ignored).
    /// </summary>
    public static bool IsInBoxColliderBounds_XZ(BoxCollider box, Vector3 pot)
    {
        Bounds bounds = box.bounds;
        return pot.x >= bounds.min.x && pot.x <= bounds.max.x && pot.z >= bounds.min.z && pot.z <= bounds.max.z;
    }

    /// <summary>
    /// True when a collider on the layers of layerMask lies between from and to.
    /// </summary>
    public static bool IsInteract(Vector3 from, Vector3 to, int layerMask)
    {
        return Physics.Linecast(from, to, layerMask);
    }

    /// <summary>
    /// The name without "(Clone)" and digits: "OxE2(Clone)" gives "OxE".
    /// </summary>
    public static string GetTrueName(string name)
    {
        return Regex.Replace(name.Replace("(Clone)", ""), "[0-9]", "").Trim();
    }

    /// <summary>
    /// True when tf or an ancestor of it has the (true) name parentName.
    /// </summary>
    public static bool IsTheChildOfParent(Transform tf, string parentName)
    {
        for (Transform p = tf; p != null; p = p.parent)
        {
            if (GetTrueName(p.name) == parentName)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// A copy of the effect prefab at a world point, facing as the owner does.
    /// </summary>
    public static void AddEffect_World(GameObject owner, GameObject effect_Prefab, Vector3 pot)
    {
        // the weakest tier loads no effects
        if (effect_Prefab == null)
        {
            return;
        }
        GameObject effect = Object.Instantiate(effect_Prefab) as GameObject;
        effect.transform.position = pot;
        effect.transform.rotation = owner.transform.rotation;
        // gone once it has played
        Object.Destroy(effect, 2f);
    }

    public static void InitLocalTf(Transform tf)
    {
        M3DUtil.InitLocalTf(tf);
    }
}
