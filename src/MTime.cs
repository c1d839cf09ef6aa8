using UnityEngine;

public class MTime
{
}
