using UnityEngine;

public class Achivement
{
}
