/*
 * Loads the scene named Lobby whenever restart is invoked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class RegresaralLobby : MonoBehaviour
{
    public void restart ()
    {
        SceneManager.LoadScene("Lobby");
    }
}
