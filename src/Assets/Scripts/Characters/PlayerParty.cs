using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerParty : MonoBehaviour
{
    [SerializeField] UnitStats[] partyMembers;
    static PlayerParty instance;

    // Start is called before the first frame update
    void Start()
    {
        // if instance is null, set instance to this
        // Otherwise, destroy this
        if (instance == null)
        {
            // The first party loaded becomes the single persistent party, kept across scene loads.
            instance = this;
            DontDestroyOnLoad(gameObject);
            SceneManager.sceneLoaded += onSceneLoadedParty;
        }
        else
        {
            // Duplicate party from a reloaded scene.
            Destroy(gameObject);
        }
    }

    void onSceneLoadedParty(Scene scene, LoadSceneMode mode)
    {
        switch (scene.name)
        {
            // If we go from the overworld to the battle, keep the party active
            case "BattleScene":
                gameObject.SetActive(true);
                break;
            // If the scene is a title screen, delete our party
            case "TitleScene":
                // Unsubscribe before destroying so later loads don't call into this party.
                SceneManager.sceneLoaded -= onSceneLoadedParty;
                // Cleared so the next party created after the title screen becomes the instance.
                instance = null;
                Destroy(gameObject);
                break;
        }
    }
}
