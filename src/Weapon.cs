using UnityEngine;

public class Weapon
{
}
