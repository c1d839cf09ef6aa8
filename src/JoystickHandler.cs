using UnityEngine;

/// <summary>
/// The move stick on the player: its direction (x, z on the ground) is handed to the player every frame.
/// </summary>
public class JoystickHandler : MonoBehaviour
{
    public Vector3 direction;

    BullPlayerController bPC;

    public void SetBullPlayerController(BullPlayerController bPC)
    {
        this.bPC = bPC;
    }

    /// A drag of the stick (what its touch sends): "x,z", e.g. "0,1" walks ahead, "0,0" stops.
    public void OnDrag(string xz)
    {
        string[] v = xz.Split(',');
        direction = new Vector3(float.Parse(v[0], System.Globalization.CultureInfo.InvariantCulture), 0f,
            float.Parse(v[1], System.Globalization.CultureInfo.InvariantCulture));
    }

    void Update()
    {
        if (bPC != null)
        {
            bPC.moveDirection = direction;
        }
    }
}
