using UnityEngine;

public class InteractHandlerMananger
{
}
