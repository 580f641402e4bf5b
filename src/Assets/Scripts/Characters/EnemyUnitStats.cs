/*
 * Marks the enemy dead and destroys it at zero health; Start caches the tagged scene PlayerAction
 * for targeting.
 */
using UnityEngine;

public class EnemyUnitStats : UnitStats
{
    public override void checkIfDead()
    {
        if (currentHealth <= 0)
        {
            isDead = true;
            
            Destroy(gameObject);
        }
    }

    void Start()
    {
        playerAction = GameObject.FindGameObjectWithTag("PlayerAction").GetComponent<PlayerAction>();
    }
}
