/*
 * Base component for combat abilities: it holds the name, cost, icon, random multiplier range and
 * whether the ability targets allies, all set in the inspector, and exposes them through getters.
 */
using UnityEngine;

public class Ability: MonoBehaviour
{
    [SerializeField]
    protected string abilityName;
    [SerializeField]
    protected int cost;
    [SerializeField]
    protected Sprite icon;
    [SerializeField]
    protected float minMultiplier;
    [SerializeField]
    protected float maxMultiplier;
    [SerializeField]
    protected bool isFriendly;
    /// <summary>
    /// Returns false here, so a plain Ability never takes effect; subclasses override it and return
    /// true once their cost is paid.
    /// </summary>
    public virtual bool applyEffect(UnitStats owner, UnitStats target){
        return false;
    }
    public string getAbilityName(){
        return this.abilityName;
    }
    public int getCost(){
        return this.cost;
    }
    public Sprite getIcon(){
        return this.icon;
    }
    public bool getIsFriendly(){
        return this.isFriendly;
    }
}
