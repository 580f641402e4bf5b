/*
 * Spends the caster's mana to add a random multiple of the caster's magic to the target's current
 * health, with a minimum of 1. If mana is short, it returns false with no effect.
 */
using UnityEngine;

public class AbilityHeal : Ability
{
   public override bool applyEffect(UnitStats owner, UnitStats target){
       if (owner.getCurrentMana() >= this.cost){
           owner.setCurrentMana(owner.getCurrentMana() - this.cost);
           // Example: a multiplier of 1.3 with magic 8 gives 10.4, so the heal is 10.
           int healAmount = (int)(Random.Range(this.minMultiplier, this.maxMultiplier) * owner.getMagic());
           if ( healAmount <= 0){
               healAmount = 1;
           }
           Debug.Log("Heal:" + healAmount);
           target.setCurrentHealth(target.getCurrentHealth() + healAmount);
           return true;
       }
       return false;
    }  
}
