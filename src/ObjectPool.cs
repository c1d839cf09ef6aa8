using UnityEngine;

public class ObjectPool<T>
{
}
