/*
 * Pays its cost in the caster's own health, not mana. Damage is a random multiple of strength
 * minus the target's defence, with a minimum of 1.
 */
using UnityEngine;
public class AbilityPhysicalAttack : Ability
{
    public override bool applyEffect(UnitStats owner, UnitStats target){
       // Health must be strictly greater than the cost. With health 5 and cost 5 the attack fails,
       // so paying the cost alone can never bring the caster to 0.
       if (owner.getCurrentHealth() > this.cost){
           owner.setCurrentHealth(owner.getCurrentHealth() - this.cost);
           int damageDealt = (int)(Random.Range(this.minMultiplier, this.maxMultiplier) * owner.getStrength() - target.getDefence());
           if ( damageDealt <= 0){
               damageDealt = 1;
           }
           Debug.Log("Physical Attack:" + damageDealt + owner.name);
           target.setCurrentHealth(target.getCurrentHealth() - damageDealt);
           return true;
       }
       return false;
    }  
}
