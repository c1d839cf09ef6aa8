using UnityEngine;

/// <summary>
/// A piece of food lying in the world (pooled by ResourceMgr per food id): the player walking
/// over it eats it for some HP and hunger, and it goes back to its pool.
/// </summary>
public class FoodController : MonoBehaviour
{
    public float eatDst = 1.5f;
    public float hpPercent = 0.05f;
    public float hungerPercent = 0.1f;

    int id;
    public int Id
    {
        get { return id; }
        set { id = value; }
    }

    public void IReset()
    {
        gameObject.SetActiveRecursively(false);
    }

    public void Show(Transform parent, Vector3 pot)
    {
        transform.parent = parent;
        transform.position = pot;
        gameObject.SetActiveRecursively(true);
    }

    void Update()
    {
        BullPlayerController bPC = BullPlayerController.Within(transform.position, eatDst);
        if (bPC != null)
        {
            bPC.AddHpAndHunger_ByPercent(hpPercent, hungerPercent);
            IReset();
            ResourceMgr.Instance().GetFoodPool(id).Free(this);
        }
    }
}
