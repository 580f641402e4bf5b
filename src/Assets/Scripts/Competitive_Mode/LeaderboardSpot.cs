/*
 * Plain leaderboard entry. rank starts at 0 and is set when Leaderboard sorts the entry into
 * place.
 */
using UnityEngine;

public class LeaderboardSpot
{
    public int score;
    public string playerName;
    public int rank;
    public LeaderboardSpot(int _score, string _playerName){
        this.score = _score;
        this.playerName = _playerName;
    }
}
