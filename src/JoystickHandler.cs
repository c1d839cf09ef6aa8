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

    void Update()
    {
        if (bPC != null)
        {
            bPC.moveDirection = direction;
        }
    }
}
