/*
 * Overworld trigger that starts a boss fight. At start it removes itself if Global marks its boss
 * id as defeated. On contact it records the id, survives the load of BattleScene, and once that
 * scene is loaded it flags PlayerAction as a boss fight and spawns the boss prefab.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BossEncounter : MonoBehaviour
{
    [SerializeField]
    private GameObject bossEncounter;
    [SerializeField]
    private int bossIdentifier;

    void Start(){
        if(Global.defeatedBosses[bossIdentifier]){ // Destroy if the boss was already defeated.
            Destroy(this.gameObject);
        }
    }
    private void OnTriggerEnter2D(Collider2D other) { // Trigger when overworld object hits.
        Global.currentBoss = bossIdentifier;
        // The object is kept across the load so the sceneLoaded callback below still runs with its
        // prefab reference.
        DontDestroyOnLoad(this.gameObject);
        SceneManager.sceneLoaded += OnSceneLoadedBossEncounter;
        SceneManager.LoadScene("BattleScene");
    }

    void OnSceneLoadedBossEncounter(Scene scene, LoadSceneMode mode){
        GameObject.FindGameObjectWithTag("PlayerAction").GetComponent<PlayerAction>().isBoss = true;
        Instantiate(this.bossEncounter);
        // Unsubscribing before Destroy keeps the handler from firing on later scene loads.
        SceneManager.sceneLoaded -= OnSceneLoadedBossEncounter;
        Destroy(this.gameObject);
    }
}
