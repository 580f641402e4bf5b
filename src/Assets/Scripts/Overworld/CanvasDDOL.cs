/*
 * Keeps the first instance alive across scene loads and destroys any later duplicate, so only one
 * of these objects persists.
 */
using UnityEngine;

public class CanvasDDOL : MonoBehaviour
{
    private static CanvasDDOL instance;
    void Awake(){
         if (instance == null){
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        } else {
            Destroy(this.gameObject);
        }
    }
}
