using UnityEngine;

/// <summary>
/// The player's tunable numbers, set on the play world object (SimulatorWorldController.playerSetting).
/// </summary>
public class PlayerSetting : MonoBehaviour
{
    public float walkSpeed = 6f;
    public float jumpSpeed = 8f;
    public float gravity = 20f;

    // attack with the horns: what is in front within this distance
    public float attackRadius = 3f;
    public float attackDamage = 10f;
    public float strengthFactor = 1f;

    // tongue grabs the nearest interactable within this distance
    public float tongueRadius = 6f;

    // equipped weapon: every target in front within this distance
    public float weaponRadius = 10f;
    public float weaponDamage = 30f;

    // damage is taken from this many HP points
    public float maxHp = 100f;

    // one hamburger gives back these parts of HP and hunger
    public float hamburgerHpPercent = 0.3f;
    public float hamburgerHungerPercent = 0.5f;
}
