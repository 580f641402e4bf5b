/*
 * Runs a battle's turn order. Start collects the units tagged PlayerUnit and EnemyUnit, sorts them
 * fastest first and loads them into a circular queue. Each nextTurn dequeues a unit and drops it
 * if dead. For a player unit it opens the actions menu and waits for PlayerAction to call nextTurn
 * again. For an enemy it acts at once and schedules the next turn two seconds later. Living units
 * are re-enqueued as they act, so the order cycles until remainingEnemyUnits reaches zero, which
 * grants rewards and returns to the overworld.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class TurnSystem : MonoBehaviour
{
    /// <summary>
    /// Capacity equals the unit count, and each turn dequeues before it enqueues, so the queue
    /// never exceeds its size.
    /// </summary>
    MyCircularQueue<UnitStats> unitsOrder;

    [SerializeField]
    private ActionsMenu actionsMenu;
    [SerializeField]
    private PlayerAction playerAction;
    UnitStats[] unitsArray;

    GameObject encounter;

    /// <summary>
    /// Set from the enemy count in Start and lowered by PlayerAction on each kill; zero ends the
    /// battle at the next nextTurn.
    /// </summary>
    public int remainingEnemyUnits;

    GameObject[] playerUnitObjects;
    GameObject[] enemyUnitObjects;
    void Start()
    {
        encounter = GameObject.FindGameObjectWithTag("Encounter");
        playerUnitObjects = GameObject.FindGameObjectsWithTag("PlayerUnit");
        enemyUnitObjects = GameObject.FindGameObjectsWithTag("EnemyUnit");
        remainingEnemyUnits = enemyUnitObjects.Length;
        // Players fill the first slots and enemies follow, before sorting reorders them.
        unitsArray = new UnitStats[playerUnitObjects.Length + enemyUnitObjects.Length];
        for (int i = 0; i < playerUnitObjects.Length; i++){

            unitsArray[i] = playerUnitObjects[i].GetComponent<UnitStats>();
        }
        for (int i = 0; i < enemyUnitObjects.Length; i++){

            unitsArray[i+ playerUnitObjects.Length] = enemyUnitObjects[i].GetComponent<UnitStats>();
        }
        unitsArray = sortBySpeed(unitsArray);
        unitsOrder = new MyCircularQueue<UnitStats>(unitsArray.Length);
        foreach (UnitStats unit in unitsArray){
            this.unitsOrder.Enqueue(unit);
        }
        // Starts the first turn immediately after setup.
        nextTurn();
    }

    /**
    Reorder array with insertion sort
    */
    UnitStats[] sortBySpeed(UnitStats[] _unitsArray){
        // Works in place, in descending order of speed. A unit shifts left only past strictly
        // slower ones, so ties keep their gathered order. Example: speeds 3, 7, 5 become 7, 3, 5
        // after the second pass and 7, 5, 3 after the third.
        int j;
        UnitStats key = null;
        for(int i = 0; i < _unitsArray.Length; i++){
            key = _unitsArray[i];
            j = i - 1;

            while(j >= 0 && _unitsArray[j].getSpeed() < key.getSpeed()){
                _unitsArray[j + 1] = _unitsArray[j];
                j--;
            }
            _unitsArray[j + 1] = key;
        }
        return _unitsArray;
    }
    public void nextTurn(){
        // Victory is checked before dequeuing, so the call made right after the last kill ends the
        // battle.
        if (remainingEnemyUnits == 0){
            // Builds the reward list from every stored player object, including dead ones, and
            // passes it to the encounter's PlayerReward.
            PlayerUnitStats[] playerUnitStats = new PlayerUnitStats[playerUnitObjects.Length];
            for (int i = 0; i < playerUnitObjects.Length; i++){
                playerUnitStats[i] = playerUnitObjects[i].GetComponent<PlayerUnitStats>();
            }
            encounter.GetComponent<PlayerReward>().collectReward(playerUnitStats);
            SceneManager.LoadScene("OverworldScene");
        } else {
            UnitStats unit = this.unitsOrder.Dequeue();
            // Dead units are not re-enqueued, so they leave the rotation, and the recursive call
            // moves straight on to the next unit.
            if(!unit.isDead){
                // A player turn ends only when PlayerAction calls nextTurn after an action or a
                // flee attempt.
                if(unit is PlayerUnitStats){
                    this.actionsMenu.gameObject.SetActive(true);
                    PlayerUnitStats playerUnit = unit as PlayerUnitStats;
                    this.actionsMenu.setUnit(playerUnit);
                    this.playerAction.assignUnit(playerUnit);
                    // Re-enqueued now, so this unit acts again after every other living unit has
                    // had a turn.
                    this.unitsOrder.Enqueue(unit);
                } else {
                    this.actionsMenu.gameObject.SetActive(false);
                    EnemyUnitStats enemyUnit = unit as EnemyUnitStats;
                    enemyAct(enemyUnit, playerUnitObjects, enemyUnitObjects);
                    this.unitsOrder.Enqueue(unit);
                }
            } else {
                nextTurn();
            }
            
        }
    }

    public void enemyAct(EnemyUnitStats enemyUnit, GameObject[] playerTargets, GameObject[] enemyTargets){
        Ability[] enemyActionArray = enemyUnit.getAbilities();
        // The integer overload of Random.Range excludes its upper bound, so any index from 0 to
        // Length-1 can be chosen.
        Ability actionToPerform = enemyActionArray[Random.Range(0,enemyActionArray.Length)];
        if (actionToPerform.getIsFriendly()){
            // Friendly abilities pick a random enemy and step forward cyclically past dead ones.
            int targetIndex = Random.Range(0, enemyTargets.Length);
            EnemyUnitStats target =  enemyTargets[targetIndex].GetComponent<EnemyUnitStats>();
            while(target.isDead && enemyTargets != null){
                targetIndex = (targetIndex + 1) % enemyTargets.Length;
                target = enemyTargets[targetIndex].GetComponent<EnemyUnitStats>();
            }
            actionToPerform.applyEffect(enemyUnit, target);
        } else {
            // Hostile abilities start at a random player and step past dead ones. The counter
            // stops the search after one full pass.
            int targetIndex = Random.Range(0, playerTargets.Length);
            PlayerUnitStats target = playerTargets[targetIndex].GetComponent<PlayerUnitStats>();
            int count = 0;
            while (target.isDead && playerTargets[targetIndex] != null && count < playerTargets.Length){
                targetIndex = (targetIndex + 1) % playerTargets.Length;
                target = playerTargets[targetIndex].GetComponent<PlayerUnitStats>();
                count++;
            }
            // A full pass with no living player is a defeat. Boss progress and the current boss
            // are reset, and the title scene loads.
            if (count == playerTargets.Length){
                Global.currentBoss = -1;
                Global.defeatedBosses = new bool[4];
                SceneManager.LoadScene("TitleScene");
            } else {
                actionToPerform.applyEffect(enemyUnit, target);
            }
        }
        // The next turn follows after two seconds. WaitForSeconds uses scaled time, so the wait
        // stalls while Time.timeScale is 0.
        StartCoroutine(WaitForEnemyAction());
    }

    private IEnumerator WaitForEnemyAction() {
        yield return new WaitForSeconds(2);
        nextTurn();
    }
}
