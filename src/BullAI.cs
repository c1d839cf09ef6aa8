using UnityEngine;

public class BullAI
{
}
