using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shared stats for player and enemy units. Subclasses decide what death does through checkIfDead.
/// </summary>
public class UnitStats : MonoBehaviour
{
    [SerializeField] protected int maxHealth;
    [SerializeField] protected int currentHealth;
    [SerializeField] protected int maxMana;
    [SerializeField] protected int currentMana;
    [SerializeField] protected int strength;
    [SerializeField] protected int defence;
    [SerializeField] protected int magic;
    [SerializeField] protected int resistance;
    [SerializeField] protected int speed;
    [SerializeField] Ability[] abilities = new Ability[5];
    public bool isDead;
    public Sprite faceSprite;
    protected int[] originalStats;
    protected PlayerAction playerAction;

    //Stat Getters
    public int getCurrentHealth()
    {
        return currentHealth;
    }
    public int getMaxHealth()
    {
        return maxHealth;
    }
    public int getCurrentMana()
    {
        return currentMana;
    }
    public int getMaxMana()
    {
        return maxMana;
    }
    public int getStrength()
    {
        return strength;
    }
    public int getDefence()
    {
        return defence;
    }
    public int getMagic()
    {
        return magic;
    }
    public int getResistance()
    {
        return resistance;
    }
    public int getSpeed()
    {
        return speed;
    }
    public Ability[] getAbilities()
    {
        return abilities;
    }

    //Stat Setters
    public void setCurrentHealth(int newCurrentHealth)
    {
        currentHealth = newCurrentHealth;
        // Healing is capped at maxHealth. Death is only checked when the value is not above the
        // cap.
        if (currentHealth > maxHealth)
        {
            currentHealth = maxHealth;
        }
        else
        {
            checkIfDead();
        }
    }

    public void setCurrentMana(int newCurrentMana)
    {
        currentMana = newCurrentMana;
        if (currentMana > maxMana)
        {
            currentMana = maxMana;
        }
    }

    public void setBuffStats(int buffValue)
    {
        // Only the first buff or debuff takes the snapshot, so stacked changes still restore the
        // pre-buff values. Strength 10, buff 3, debuff 2 gives 11; restoring gives 10.
        if (originalStats == null)
        {
            originalStats = new int[4];
            originalStats[0] = strength; //0 index contains strength of the player
            originalStats[1] = defence; //1 index contains defense of the player
            originalStats[2] = magic; //2 index contains magic of the player
            originalStats[3] = resistance; //3 index contains resistance of the player
            //Saves the OG stats of the character before buffs so it can be restored
        }
        // Speed, health and mana are not affected.
        strength += buffValue;
        defence += buffValue;
        magic += buffValue;
        resistance += buffValue;
    }

    public void setDebuffStats(int debuffValue)
    {
        if (originalStats == null)
        {
            originalStats = new int[4];
            originalStats[0] = strength; //0 index contains strength of the player
            originalStats[1] = defence; //1 index contains defense of the player
            originalStats[2] = magic; //2 index contains magic of the player
            originalStats[3] = resistance; //3 index contains resistance of the player
            //Saves the OG stats of the character before buffs so it can be restored
        }
        strength -= debuffValue;
        defence -= debuffValue;
        magic -= debuffValue;
        resistance -= debuffValue;
    }

    /// <summary>
    /// Base units never die; subclasses supply the death handling.
    /// </summary>
    public virtual void checkIfDead()
    {

    }

    public void selectTargetMiddleMan()
    {
        if (playerAction != null) //passes this unit to the action system
        {
            playerAction.selectTarget(gameObject.GetComponent<UnitStats>());
        }
    }
}
