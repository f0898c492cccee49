/*
 * While a Player-tagged collider stays in the trigger, the Space prompt is shown, and holding
 * Interactuar opens tiendita and deactivates player.
 */
using UnityEngine;

public class Tienda : MonoBehaviour
{
    public GameObject tiendita;
    public GameObject Space;
    public GameObject player;

    void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            Space.SetActive(true);
            if (Input.GetButton("Interactuar"))
            {
                tiendita.SetActive(true);
                player.SetActive(false);
            }
        }
    }
    void OnTriggerExit2D(Collider2D collision)
    {
        // Runs for any collider that leaves, with no tag check.
        Space.SetActive(false);
    }
}
