using UnityEngine;

public class Enemy
{
}
