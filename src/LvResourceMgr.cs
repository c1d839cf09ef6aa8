using UnityEngine;

public class LvResourceMgr
{
}
