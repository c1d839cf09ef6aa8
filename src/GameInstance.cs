using UnityEngine;

public class GameInstance
{
}
