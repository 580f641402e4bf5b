/*
 * Each frame the camera copies the position of the overworld player, which is found by tag at
 * start, and sits 50 units back on z.
 */
using UnityEngine;

public class FollowPlayer : MonoBehaviour
{
    private Transform playerTransform;
    void Start(){
        playerTransform = GameObject.FindGameObjectWithTag("PlayerOverworld").GetComponent<Transform>();
    }
    void Update(){
        this.gameObject.transform.position = playerTransform.position + new Vector3(0f,0f, -50f);
    }
}
