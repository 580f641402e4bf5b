/*
 * Base for overworld interactables: colliding is true between any 2D trigger enter and exit, for
 * subclasses to check in Update.
 */
using UnityEngine;

public class OverworldInteraction : MonoBehaviour
{
    protected bool colliding;
    protected void OnTriggerEnter2D(Collider2D other)
    {
        this.colliding = true;
    }
    protected void OnTriggerExit2D(Collider2D other)
    {
        this.colliding = false;
    }
}
