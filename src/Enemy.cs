using UnityEngine;

/// <summary>
/// One enemy's record: its id and level, and the health it has left (full health from EnemyData).
/// </summary>
public class Enemy
{
    public int id;
    public int lv;

    float health;
    float maxHealth;

    public Enemy(int id, int lv)
    {
        this.id = id;
        this.lv = lv;
        maxHealth = EnemyData.GetEnemyData(id, lv).health;
        health = maxHealth;
    }

    /// Takes the damage; true only for the blow that kills.
    public bool OnDamage(float damage)
    {
        if (IsDied())
        {
            return false;
        }
        health = Mathf.Max(0f, health - damage);
        return IsDied();
    }

    public void OnDie()
    {
        health = 0;
    }

    public void OnRevive(float health)
    {
        maxHealth = health;
        this.health = health;
    }

    public bool IsDied()
    {
        return health <= 0;
    }

    public float HP_Precent()
    {
        return maxHealth > 0 ? health / maxHealth : 0f;
    }
}
