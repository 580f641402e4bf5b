/*
 * Runs the 60-second competitive round. It starts inactive and is enabled by
 * activateCompetitiveMode, which resets the score and timer. While active it counts down each
 * frame and shows minutes and seconds. At zero it hands the score to NameInputUI, resets the score
 * text, disables itself and freezes time. PlayerReward adds points after each won battle.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeScoreHandler : MonoBehaviour
{
    [SerializeField]
    private float secondsToEnd;

    [SerializeField]
    private Text timeText;

    private int currentScore;
    [SerializeField]
    private Text scoreText;

    [SerializeField]
    private NameInputUI nameInput;
    // Start is called before the first frame update
    void Start()
    {
        // Update runs only while the object is active, so the countdown stays dormant until it is
        // activated.
        this.gameObject.SetActive(false);   
    }

    public void activateCompetitiveMode(){
        this.currentScore = 0;
        this.secondsToEnd = 60;
        this.gameObject.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        this.secondsToEnd -= Time.deltaTime;
        // Example: 75.4 seconds shows 1:15. Seconds are not zero-padded, so 65 seconds shows 1:5.
        this.timeText.text = ((int)(secondsToEnd / 60)).ToString() + ":" + ((int)(secondsToEnd % 60)).ToString(); 
        if (this.secondsToEnd <= 0){
            this.nameInput.displayResults(this.currentScore);
            this.scoreText.text = "0";
            this.gameObject.SetActive(false);
            // Freezing time halts the overworld until NameInputUI registers a name and restores
            // timeScale.
            Time.timeScale = 0;
        }
    }

    public void addPoints(int pointsToAdd){
        this.currentScore += pointsToAdd;
        this.scoreText.text = this.currentScore.ToString();
        Debug.Log("Current score:" + this.currentScore.ToString());
    }
}
