/*
 * Loads the Lobby scene by name when EnterLobbyy is called.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class EnterLobby : MonoBehaviour
{
    public void EnterLobbyy()
    {
        SceneManager.LoadScene("Lobby");

    }
}
