using UnityEngine;

public class DiaryManager
{
}
