using UnityEngine;

public class BullPlayer
{
}
