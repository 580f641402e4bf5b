/*
 * Shows an NPC's sentences one at a time. startDialogue queues them, freezes time and shows the
 * first, and each Space press shows the next. Once the queue is empty, the dialogue ends, time
 * resumes and the panel hides.
 */
using UnityEngine.UI;
using UnityEngine;

public class DialogueManager : MonoBehaviour
{
    [SerializeField]
    private Text nameText;
    [SerializeField]
    private Text dialogueText;
    private MyLinearQueue<string> sentenceQueue;

    public bool dialogueOccuring;

    void Update(){
        // Update still runs while timeScale is 0, so Space keeps advancing the frozen dialogue.
        if(Input.GetKeyDown(KeyCode.Space)){
            displayNextSentence();
        }
    }

    public void startDialogue(string[] sentences, string nameNPC){
        // Rebuilt for each dialogue and sized exactly to the sentences, so a linear queue never
        // needs to wrap.
        this.sentenceQueue = new MyLinearQueue<string>(sentences.Length);
        nameText.text = nameNPC;
        Time.timeScale = 0; // Freeze the overworld
        for(int i = 0; i < sentences.Length; i++){
            this.sentenceQueue.Enqueue(sentences[i]);
        }
        this.dialogueOccuring = true;
        displayNextSentence();
    }

    public void displayNextSentence(){
        // An empty sentences array ends the dialogue on the very first call.
        if (this.sentenceQueue.isEmpty()){
            this.dialogueOccuring = false;
            Time.timeScale = 1;
            this.gameObject.SetActive(false);
        } else {
            this.dialogueText.text = this.sentenceQueue.Dequeue();
        }
    }
    

}
