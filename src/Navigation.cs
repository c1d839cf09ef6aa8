using UnityEngine;

public class Navigation
{
}
