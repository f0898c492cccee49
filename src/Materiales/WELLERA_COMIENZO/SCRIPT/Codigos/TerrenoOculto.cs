using UnityEngine;
using UnityEngine.Tilemaps;

public class TerrenoOculto : MonoBehaviour
{
    private TilemapRenderer tilemappp;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            tilemappp.enabled = false;
        }
    }

    private void Start()
    {
        tilemappp = GetComponent<TilemapRenderer>();
    }
}
