/*
 * Single persistent leaderboard of up to 100 entries, kept in descending score order. The first
 * instance claims the static slot and survives scene loads, and later ones destroy themselves.
 * addEntry appends while there is room, or overwrites the lowest entry when the board is full.
 * sortScores then moves the new last entry into place.
 */
using UnityEngine;

public class Leaderboard : MonoBehaviour
{
    public LeaderboardSpot[] leaderboardArray;
    public int next;
    private static Leaderboard instance;
    

    void Start(){
        if (instance == null){
            instance = this;
            DontDestroyOnLoad(this.gameObject);
            // next counts the filled slots and is also the index of the next append.
            this.leaderboardArray = new LeaderboardSpot[100];
            this.next = 0; 
            return;
        }
        Destroy(this.gameObject);
    }

    public void addEntry(LeaderboardSpot newEntry){
        if(this.next < 100){
            this.leaderboardArray[this.next] = newEntry;
            this.next++;
            sortScores();
        } else if (this.leaderboardArray[99].score < newEntry.score){
            this.leaderboardArray[99] = newEntry;
            sortScores();
        }
        
    }

    void sortScores(){
        // One insertion pass: entries before next-1 are assumed sorted, and the key moves left
        // past strictly lower scores, which shift right with updated ranks. Example: 90, 50 plus
        // 70 moves 50 to index 2 with rank 3 and puts 70 at index 1 with rank 2.
        LeaderboardSpot key = this.leaderboardArray[next - 1];
        for (int i = this.next - 1; i >= 0; i--){
            if (i > 0 && this.leaderboardArray[i - 1].score < key.score){
                this.leaderboardArray[i] = this.leaderboardArray[i-1];
                this.leaderboardArray[i].rank = i + 1;
            } else {
                this.leaderboardArray[i] = key;
                this.leaderboardArray[i].rank = i + 1;
                break;
            }
        }
        
    }
    
}
