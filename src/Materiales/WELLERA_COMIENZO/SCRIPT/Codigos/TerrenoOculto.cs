/*
 * Hides this tilemap's renderer once a Player-tagged collider enters its trigger, and nothing here
 * turns it back on.
 */
using UnityEngine;
using UnityEngine.Tilemaps;

public class TerrenoOculto : MonoBehaviour
{
    private TilemapRenderer tilemap;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            tilemap.enabled = false;
        }
    }

    private void Start()
    {
        tilemap = GetComponent<TilemapRenderer>();
    }
}
