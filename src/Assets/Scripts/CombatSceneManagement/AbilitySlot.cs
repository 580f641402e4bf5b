/*
 * Passes the ability held by this slot to PlayerAction when its button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class AbilitySlot : MonoBehaviour
{
    public Ability currentAbility;

    public PlayerAction playerAction;
    public void assignActionMiddleMan(){
        this.playerAction.assignAction(this.currentAbility);
    }
}
