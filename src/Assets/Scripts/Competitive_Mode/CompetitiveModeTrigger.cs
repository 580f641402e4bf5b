/*
 * Starts competitive mode when the player is inside this trigger and presses Space. The
 * TimeScoreHandler is looked up by tag once and shared by all instances through the static field.
 */
using UnityEngine;

public class CompetitiveModeTrigger: OverworldInteraction
{
    [SerializeField]
    private static TimeScoreHandler handler;
    void Awake(){
        if(handler == null){
            handler = GameObject.FindGameObjectWithTag("TimeScoreHandler").GetComponent<TimeScoreHandler>();
        }
    }
    void Update(){
        if(this.colliding && Input.GetKeyDown(KeyCode.Space)){
            handler.activateCompetitiveMode();
        }
    }
} 
