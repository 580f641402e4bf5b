/*
 * Spends mana to deal damage equal to a random multiple of the caster's magic minus the target's
 * resistance. Any result below 1 becomes 1, so every successful hit does damage.
 */
using UnityEngine;

public class AbilityMagicalAttack : Ability
{
   public override bool applyEffect(UnitStats owner, UnitStats target){
       if (owner.getCurrentMana() >= this.cost){
           owner.setCurrentMana(owner.getCurrentMana() - this.cost);
           // Example: 1.2 × 10 − 15 = −3, which becomes 1 damage.
           int damageDealt = (int)(Random.Range(this.minMultiplier, this.maxMultiplier) * owner.getMagic() - target.getResistance());
           if ( damageDealt <= 0){
               damageDealt = 1;
           }
           Debug.Log("Magic Attack:" + damageDealt);
           target.setCurrentHealth(target.getCurrentHealth() - damageDealt);
           return true;
       }
       return false;
    }  
}
