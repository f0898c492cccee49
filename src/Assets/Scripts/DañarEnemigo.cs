/*
 * Sends AddDamage up the hierarchy of each Enemigo-tagged collider that enters the trigger.
 */
using UnityEngine;

public class DañarEnemigo : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Enemigo"))
        {
            collision.SendMessageUpwards("AddDamage");
        }
    }
}
