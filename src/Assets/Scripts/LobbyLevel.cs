/*
 * Exit point of a level: with the player inside, it shows a prompt. An E press then sets the door
 * named by puertadesbloqueada to Cerrada for this slot and loads the Lobby scene, where that door
 * can be opened.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class LobbyLevel : MonoBehaviour
{
    public GameObject press;
    public string puertadesbloqueada;
    bool dentro;
    bool pulsado;
    private void Update()
    {
        // Latched here because GetKeyDown lasts only one frame.
        if (dentro && Input.GetKeyDown(KeyCode.E))
        {
            pulsado = true;
        }
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            dentro = true;
            press.SetActive(true);
            if (pulsado)
            {
                pulsado = false;
                PlayerPrefs.SetString(puertadesbloqueada + PlayerPrefs.GetString("Slot", ""), "Cerrada");
                SceneManager.LoadScene("Lobby");
               
            }
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        dentro = false;
        pulsado = false;
        press.SetActive(false);
    }
}
