/*
 * Detaches the button so DontDestroyOnLoad can apply to it as a root object, loads OverworldScene,
 * logs, then destroys it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class LoadGameButton : MonoBehaviour
{
    public void ClickLoadGameButton(){
        this.gameObject.transform.SetParent(null);
        DontDestroyOnLoad(this.gameObject);
        SceneManager.LoadScene("OverworldScene");
        Debug.Log("Save file loaded");
        Destroy(this.gameObject);
    }
}
