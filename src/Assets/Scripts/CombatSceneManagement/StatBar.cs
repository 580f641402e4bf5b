/*
 * Shows a unit's health or mana, chosen by isMana, as text and as a bar scaled horizontally to
 * current divided by max.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatBar : MonoBehaviour
{
    private float currentValue;
    private float maxValue;
    [SerializeField]
    private bool isMana;
    private Vector2 initialScale;
    [SerializeField]
    private Text currentAmountText;
    public void Awake(){
        // The full-width scale is captured once, so each refresh scales from it instead of
        // compounding the previous shrink.
        this.initialScale = this.gameObject.transform.localScale;
    }
    public void changeUnit(PlayerUnitStats newUnit){
        if(!this.isMana){ 
            this.currentValue = newUnit.getCurrentHealth();
            this.maxValue = newUnit.getMaxHealth();
            this.currentAmountText.text = "Health:" + this.currentValue.ToString() + "/" + this.maxValue.ToString();
        } else {
            this.currentValue = newUnit.getCurrentMana();
            this.maxValue = newUnit.getMaxMana();
            this.currentAmountText.text = "Mana:" + this.currentValue.ToString() + "/" + this.maxValue.ToString();
        }
        // Both fields are floats, so the ratio is not truncated. Example: 30 of 120 gives 0.25,
        // and the bar becomes a quarter of its initial width.
        float healthPercent = this.currentValue / this.maxValue;
        this.gameObject.transform.localScale = new Vector2(this.initialScale.x * healthPercent , this.initialScale.y);
        
    }
}
