/*
 * Leaderboard panel backed by the persistent Leaderboard, which is found by tag. It shows up to
 * ten entries, looks up a typed name and reports its score and rank. Closing the panel hides it
 * and resumes time.
 */
using UnityEngine.UI;
using UnityEngine;

public class LeaderboardUI : MonoBehaviour
{
    [SerializeField]
    private GameObject[] leaderboardDisplaySlots;
    private Leaderboard leaderboardObject;

    [SerializeField]
    private Text messageText;

    [SerializeField]
    private Text nameInput;

    void Awake()
    {
        // Found by tag, because the Leaderboard object is carried over from earlier scenes by
        // DontDestroyOnLoad.
        this.leaderboardObject = GameObject.FindGameObjectWithTag("Leaderboard").GetComponent<Leaderboard>();           
    }
    public void displayLeaderboard(){

        // Stops at ten rows or at the entry count, whichever is smaller; with 4 entries only slots
        // 0 to 3 are written. Child 1 shows the name and child 2 the score.
        for(int i = 0; i < 10 && i < this.leaderboardObject.next; i++){
            this.leaderboardDisplaySlots[i].transform.GetChild(1).gameObject.GetComponent<Text>().text = leaderboardObject.leaderboardArray[i].playerName;
            this.leaderboardDisplaySlots[i].transform.GetChild(2).gameObject.GetComponent<Text>().text = leaderboardObject.leaderboardArray[i].score.ToString();
        }
    }

    /// <summary>
    /// Setting timeScale back to 1 undoes the pause that LeaderboardTrigger applied.
    /// </summary>
    public void hideLeaderboardUI(){
        this.gameObject.SetActive(false);
        Time.timeScale = 1;
    }

    public void searchForName(){
        bool isFound = false;
        // A linear search that stops at the first exact, case-sensitive match. Because the array
        // is sorted, that is the highest-scoring entry with that name.
        for (int i = 0; !isFound && i < this.leaderboardObject.next; i++){
            if (leaderboardObject.leaderboardArray[i].playerName == this.nameInput.text){
                this.messageText.text = "Score:" + leaderboardObject.leaderboardArray[i].score.ToString() + "Rank" + leaderboardObject.leaderboardArray[i].rank.ToString();
                isFound = true;
            }
        }
        if(!isFound){
            this.messageText.text = "Username is not in the leaderboard";
        }
    }
}
