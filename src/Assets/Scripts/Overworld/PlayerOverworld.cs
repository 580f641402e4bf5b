/*
 * Persistent overworld player. The first instance survives scene loads and subscribes to
 * sceneLoaded; duplicates untag and destroy themselves. Each frame it moves from input and, while
 * moving and unpaused, may start a random battle. Loading BattleScene spawns a random encounter if
 * the battle was random and hides the player. OverworldScene shows it again, and TitleScene
 * unsubscribes and destroys it so a new game gets a fresh instance.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerOverworld : MonoBehaviour
{

    private Vector2 movement;
    [SerializeField]
    private Rigidbody2D playerRB;
    [SerializeField]
    private float movementSpeed;
    [SerializeField]
    private GameObject[] encounters;
    [SerializeField]
    private float encounterRate;
    
    private bool isRandomEncounter;

    private static float lastPositionX;
    private static float lastPositionY;

    private static PlayerOverworld instance;
    void Awake(){

        if (instance == null){
            instance = this;
            Application.targetFrameRate = 60;
            DontDestroyOnLoad(this.gameObject);
            SceneManager.sceneLoaded += OnSceneLoadedRandom;
            return;
        }
        // Untagging first keeps tag lookups from finding the duplicate before Destroy takes effect
        // at the end of the frame.
        this.gameObject.tag = "Untagged";
        Destroy(this.gameObject);
    }

    void Update(){
        movement.x = Input.GetAxis("Horizontal");
        movement.y = Input.GetAxis("Vertical");

        // Moves movementSpeed units per frame at full input, and Awake targets 60 frames per
        // second.
        playerRB.MovePosition (playerRB.position + movement * movementSpeed);

        // The encounter roll happens on each frame of movement, and a timeScale of 0 blocks it. An
        // encounterRate of 0.01 gives about a 1% chance per frame.
        if ((movement.x != 0 || movement.y != 0) && Time.timeScale != 0){
            if (Random.value <= this.encounterRate){
                // Stored in static fields so the position persists across the scene change.
                lastPositionX = this.gameObject.transform.position.x;
                lastPositionY = this.gameObject.transform.position.y;
                Debug.Log("Coordinates recorded:" + lastPositionX.ToString() + "," + lastPositionY.ToString());
                this.isRandomEncounter = true;
                SceneManager.LoadScene("BattleScene"); // There is a random battle.
            }
        }
    }

    public void setEnemyEncounters(GameObject[] newEnemyEncounters){
        this.encounters = newEnemyEncounters;
        // Also writes to the persistent instance, so the surviving object gets the list even when
        // this method is called on another instance.
        instance.encounters = newEnemyEncounters;
    }

    
    void OnSceneLoadedRandom(Scene scene, LoadSceneMode mode){
        switch(scene.name){
            case "BattleScene":
                // Boss fights load BattleScene with isRandomEncounter false, so BossEncounter
                // spawns the enemies instead.
                if (isRandomEncounter){
                    Instantiate(encounters[UnityEngine.Random.Range(0, encounters.Length)]);
                }
                this.gameObject.SetActive(false);
                break;
            case "OverworldScene":
                this.gameObject.SetActive(true);
                this.isRandomEncounter = false;
                break;
            case "TitleScene":
                SceneManager.sceneLoaded -= OnSceneLoadedRandom;
                // Clearing the static slot lets the next instance that wakes register itself.
                instance = null;
                Destroy(this.gameObject);
                break;
            default:
                break;
        }
    }
}
