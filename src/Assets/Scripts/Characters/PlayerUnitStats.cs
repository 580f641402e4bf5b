/*
 * Stats for a player party member that grow through experience. receiveExperience adds points and
 * calls levelUp while the total still meets the threshold. Each level raises stats by fixed
 * increments and fully heals the unit. RestoreStats undoes buffs recorded by the base class. A
 * sceneLoaded handler links the unit to PlayerAction only in BattleScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerUnitStats : UnitStats
{
    [SerializeField] int healthIncrement;
    [SerializeField] int manaIncrement;
    [SerializeField] int strengthIncrement;
    [SerializeField] int magicIncrement;
    [SerializeField] int defenceIncrement;
    [SerializeField] int resistanceIncrement;
    [SerializeField] int speedIncrement;
    [SerializeField] int level = 1;
    [SerializeField] int currentExperience; //current exp this unit has
    [SerializeField] int expToNextLevel; //exp needed to go from current level to next level

    public void receiveExperience(int experience) 
    {
        currentExperience += experience;
        // Example: needing 10 and holding 35 gives 35-10=25 with 20 needed, then 25-20=5 with 40
        // needed, so two levels and 5 left over.
        while (currentExperience >= expToNextLevel) //we might level up multiple times from a single battle
        {
            levelUp();
        }
    }

    void levelUp() 
    {
        level += 1;
        // Excess experience carries into the next level, whose requirement doubles.
        currentExperience -= expToNextLevel;
        expToNextLevel = expToNextLevel * 2;
        maxHealth += healthIncrement;
        maxMana += manaIncrement;
        strength += strengthIncrement;
        defence += defenceIncrement;
        magic += magicIncrement;
        resistance += resistanceIncrement;
        speed += speedIncrement;
        fullHeal();
    }

    public void fullHeal() 
    {
        currentHealth = maxHealth;
        currentMana = maxMana;
        isDead = false;
        gameObject.SetActive(true);
    }

    public void RestoreStats()
    {
        if (originalStats != null)
        {
            strength = originalStats[0];
            defence = originalStats[1];
            magic = originalStats[2];
            resistance = originalStats[3];
            originalStats = null;
        }
    }

    public override void checkIfDead()
    {
        if (currentHealth <= 0)
        {
            isDead = true;
            // Deactivating rather than destroying keeps the member, so fullHeal can reactivate it.
            gameObject.SetActive(false);
        }
    }


    void Start()
    {
        SceneManager.sceneLoaded += onSceneLoadedUnit;
    }


    void onSceneLoadedUnit(Scene scene, LoadSceneMode mode)
    {
        if (scene.name == "BattleScene")
        {
            playerAction = GameObject.FindGameObjectWithTag("PlayerAction").GetComponent<PlayerAction>();
        }
        else
        {
            // Outside battle the reference is cleared, so selectTargetMiddleMan does nothing.
            playerAction = null;
        }
    }
}
