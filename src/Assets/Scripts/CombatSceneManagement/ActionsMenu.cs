/*
 * Fills the combat menu for the active player unit. It sets the face sprite, points both stat bars
 * at the unit and fills one slot per ability. It also toggles the ability submenu.
 */
using UnityEngine.UI;
using UnityEngine;

public class ActionsMenu : MonoBehaviour
{
    [SerializeField]
    private GameObject actionsMenu;
    [SerializeField]
    private GameObject abilityMenu;
    [SerializeField]
    private GameObject[] abilitySlots;
    [SerializeField]
    private PlayerAction playerAction;
    [SerializeField]
    private Image playerFace;
    [SerializeField]
    private StatBar healthBar;
    [SerializeField]
    private StatBar manaBar;

    public void setUnit(PlayerUnitStats unit){
        this.playerFace.sprite = unit.faceSprite;
        this.healthBar.changeUnit(unit);
        this.manaBar.changeUnit(unit);
        Ability[] abilities = unit.getAbilities();
        // The loop runs over the slots, so the unit's abilities array must have at least as many
        // entries as abilitySlots. A null entry hides its slot.
        for(int i = 0; i < this.abilitySlots.Length; i++){
           this.abilitySlots[i].SetActive(abilities[i] != null);
           if (abilities[i] != null){
                this.abilitySlots[i].GetComponent<AbilitySlot>().currentAbility = abilities[i];
                // Relies on each slot's child order: child 0 is the icon Image, child 1 the name
                // Text and child 2 the cost Text.
                this.abilitySlots[i].transform.GetChild(0).gameObject.GetComponent<Image>().sprite = abilities[i].getIcon();
                this.abilitySlots[i].transform.GetChild(1).gameObject.GetComponent<Text>().text = abilities[i].getAbilityName(); 
                this.abilitySlots[i].transform.GetChild(2).gameObject.GetComponent<Text>().text = "Cost:" + abilities[i].getCost().ToString();
           }
        }
    }

    public void abilityMenuDisplay(){
        // Each call flips visibility, so the same button both opens and closes the submenu.
        this.abilityMenu.SetActive(!this.abilityMenu.activeSelf);
    }
}
