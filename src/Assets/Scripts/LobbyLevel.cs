using UnityEngine.SceneManagement;
using UnityEngine;

public class LobbyLevel : MonoBehaviour
{
    public GameObject press;
    public string puertadesbloqueada;
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            press.SetActive(true);
            if (Input.GetKeyDown(KeyCode.E))
            {
                PlayerPrefs.SetString(puertadesbloqueada + PlayerPrefs.GetString("Slot", ""), "Cerrada");
                SceneManager.LoadScene("Lobby");
               
            }
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        press.SetActive(false);
    }
}
