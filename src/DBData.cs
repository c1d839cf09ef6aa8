using UnityEngine;

public class DBData
{
}
