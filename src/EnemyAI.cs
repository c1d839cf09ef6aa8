using UnityEngine;

public class EnemyAI
{
    public virtual void InitAniName()
    {
    }

    public virtual void Walk_Excute()
    {
    }
}
