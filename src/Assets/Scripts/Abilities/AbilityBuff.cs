/*
 * Spends the caster's mana to buff the target by a random multiple of the caster's magic, with a
 * minimum of 1. If mana is short, it returns false and changes nothing.
 */
using UnityEngine;


public class AbilityBuff : Ability
{
   public override bool applyEffect(UnitStats owner, UnitStats target){
       if (owner.getCurrentMana() >= this.cost){
           owner.setCurrentMana(owner.getCurrentMana() - this.cost);
           // Example: multipliers 0.5 to 1.5 with magic 10 give 5 to 15, and the cast truncates
           // the fraction.
           int buffAmount = (int)(Random.Range(this.minMultiplier, this.maxMultiplier) * owner.getMagic());
           if ( buffAmount <= 0){
               buffAmount = 1;
           }
           Debug.Log("Buff:" + buffAmount);
           target.setBuffStats(buffAmount);
           return true;
       }
       return false;
    }  
}
