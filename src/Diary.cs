using UnityEngine;

public class Diary
{
}
