using UnityEngine;

public class DialogueNPC : OverworldInteraction
{
    [SerializeField]
    private string[] sentences;
    [SerializeField]
    private string nameNPC;
    [SerializeField]
    private DialogueManager manager;
    void Update()
    {
        if (this.colliding && Input.GetKeyDown(KeyCode.Space) && !manager.dialogueOccuring){
            this.manager.gameObject.SetActive(true);
            this.manager.startDialogue(this.sentences, this.nameNPC);
        }
    }
}
