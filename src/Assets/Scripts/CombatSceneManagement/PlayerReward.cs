/*
 * Reward for winning an encounter. It marks the current boss as defeated and clears it, restores
 * each player unit and grants it experience, then adds points to the TimeScoreHandler if one is
 * found.
 */
using UnityEngine;

public class PlayerReward : MonoBehaviour
{
    [SerializeField]
    private int experieceToAward;
    [SerializeField]
    private int pointsToAward;
    public void collectReward(PlayerUnitStats[] playerUnits){
        // -1 means the battle was not a boss fight, so boss progress is left alone.
        if(Global.currentBoss != -1){
            Global.defeatedBosses[Global.currentBoss] = true;
            Global.currentBoss = -1;
        }
        for (int i = 0; i < playerUnits.Length; i++){
            playerUnits[i].RestoreStats();
            playerUnits[i].receiveExperience(this.experieceToAward);
        }
        // The handler may be missing, so points are added only when the tag lookup succeeds.
        GameObject timeScoreHandler = GameObject.FindGameObjectWithTag("TimeScoreHandler");
        if(timeScoreHandler != null){
            timeScoreHandler.GetComponent<TimeScoreHandler>().addPoints(this.pointsToAward);
        }
    }
}
