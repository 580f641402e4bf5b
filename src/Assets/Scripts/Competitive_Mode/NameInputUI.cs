/*
 * End-of-round name entry. displayResults stores the score and shows the panel. registerScore
 * accepts a name of 1 to 10 characters, adds it to the Leaderboard, resumes time and hides the
 * panel; otherwise it shows an error and stays open.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Linq;

public class NameInputUI : MonoBehaviour
{
    [SerializeField]
    private Text messageText;

    [SerializeField]
    private Leaderboard leaderboard;
    [SerializeField]
    private Text nameEnterField;

    int scoreToRegister;

    public void displayResults(int scoreToDisplay){
        this.scoreToRegister = scoreToDisplay;
        this.gameObject.SetActive(true);
        this.messageText.text = "Congratulations you have achieved a score of " + scoreToDisplay.ToString() + " points";


    }
    public void registerScore(){
        // LINQ Count() over the string counts its characters, so an empty name and names over 10
        // characters are both rejected.
        if (nameEnterField.text.Count() <= 10 && nameEnterField.text.Count() > 0){
            LeaderboardSpot newSpot = new LeaderboardSpot(this.scoreToRegister, nameEnterField.text);
            nameEnterField.text = "";
            Debug.Log(nameEnterField.text);
            leaderboard.addEntry(newSpot);
            // Resumes time, which TimeScoreHandler froze when the countdown ended.
            Time.timeScale = 1;
            this.gameObject.SetActive(false);
        } else {
            this.messageText.text = "Sorry your username is invalid.";
        }
    }
}
