/*
 * Spends the caster's mana to debuff the target by a random multiple of the caster's magic, with a
 * minimum of 1. If mana is short, it returns false and changes nothing.
 */
using UnityEngine;

public class AbilityDebuff : Ability
{
   public override bool applyEffect(UnitStats owner, UnitStats target){
       if (owner.getCurrentMana() >= this.cost){
           owner.setCurrentMana(owner.getCurrentMana() - this.cost);
           // Example: multiplier 0.05 with magic 10 gives 0.5, which truncates to 0 and is then
           // raised to 1.
           int debuffAmount = (int)(Random.Range(this.minMultiplier, this.maxMultiplier) * owner.getMagic());
           if ( debuffAmount <= 0){
               debuffAmount = 1;
           }
           Debug.Log("Debuff:" + debuffAmount);
           target.setDebuffStats(debuffAmount);
           return true;
       }
       return false;
    }  
}
