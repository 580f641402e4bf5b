/*
 * Starts this NPC's dialogue when the player is in range, presses Space and no dialogue is
 * running.
 */
using UnityEngine;

public class DialogueNPC : OverworldInteraction
{
    [SerializeField]
    private string[] sentences;
    [SerializeField]
    private string nameNPC;
    [SerializeField]
    private DialogueManager manager;
    private bool dialogueWasOccuring;
    void Update()
    {
        if (this.colliding && Input.GetKeyDown(KeyCode.Space) && !manager.dialogueOccuring && !this.dialogueWasOccuring){
            this.manager.gameObject.SetActive(true);
            this.manager.startDialogue(this.sentences, this.nameNPC);
        }
        // Remembering last frame's state stops the Space press that closed a dialogue from
        // reopening it in the same frame.
        this.dialogueWasOccuring = manager.dialogueOccuring;
    }
}
