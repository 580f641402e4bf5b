/*
 * Holds the acting player unit, which TurnSystem assigns, and the chosen ability, which
 * AbilitySlot assigns. It resolves them when a target is selected. A flee attempt or a successful
 * action hands control back through TurnSystem.nextTurn.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerAction : MonoBehaviour
{
    [SerializeField]
    private float chanceToFlee;
    [SerializeField]
    private GameObject actionsMenu;
    [SerializeField]
    private TurnSystem turnSystem;
    [SerializeField]
    private Ability currentAction;
    [SerializeField]
    private PlayerUnitStats currentUnit;
    public bool isBoss;    
    public void fleeButton(){
        Debug.Log("Flee");
        // Random.value lies in 0 to 1, so chanceToFlee 0.3 succeeds about 30% of the time. Boss
        // fights cannot be fled, and a failed attempt uses up the turn.
        if(Random.value <= this.chanceToFlee && !isBoss){
            SceneManager.LoadScene("OverworldScene");
        } else {
            this.turnSystem.nextTurn();
        }
    }

    public void assignAction(Ability action){
        this.currentAction = action;
    }

    public void assignUnit(PlayerUnitStats newUnit){
        this.currentUnit = newUnit;
    }
    public void selectTarget(UnitStats target){
        if (this.currentAction != null && this.currentUnit != null){
            // Friendly abilities land only on player units and hostile ones only on enemy units; a
            // mismatched click does nothing.
            if ((this.currentAction.getIsFriendly() && target is PlayerUnitStats)|| (!this.currentAction.getIsFriendly() && target is EnemyUnitStats)){
                // If applyEffect fails for lack of mana or health, both selections stay set so the
                // player can choose again.
                if(this.currentAction.applyEffect(this.currentUnit, target)){
                    this.currentAction = null;
                    this.currentUnit = null;
                    // A kill lowers the count that TurnSystem.nextTurn checks to end the battle.
                    if (target.isDead){
                        this.turnSystem.remainingEnemyUnits--;
                    }
                    this.turnSystem.nextTurn();
                }
            }
            
        } 
    }

}
