using UnityEngine;

public class AchivementManager
{
}
