/*
 * On every physics step a Player-tagged collider overlaps, sends AddDamage up its hierarchy.
 */
using UnityEngine;

public class Dañarjugador : MonoBehaviour
{private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            collision.SendMessageUpwards("AddDamage");
        }
    }
}
