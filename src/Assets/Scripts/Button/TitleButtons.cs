using UnityEngine;
using UnityEngine.SceneManagement;

public class TitleButtons : MonoBehaviour
{
    /// <summary>
    /// Title screen handlers: one starts by loading OverworldScene, the other quits the
    /// application.
    /// </summary>
    public void NewGameButton()
    {
        SceneManager.LoadScene("OverworldScene");
    }
    public void QuitButton()
    {
        Application.Quit();
    }
}
