/*
 * When the player presses Space inside this trigger, it sets Time.timeScale to 0 to pause the game
 * and opens the leaderboard panel.
 */
using UnityEngine;

public class LeaderboardTrigger : OverworldInteraction
{
    [SerializeField]
    private LeaderboardUI leaderboardUI;
    public void Update()
    {
        if (this.colliding && Input.GetKeyDown(KeyCode.Space)){
            Time.timeScale = 0;
            leaderboardUI.gameObject.SetActive(true);
            leaderboardUI.displayLeaderboard();
        }
    }
}
