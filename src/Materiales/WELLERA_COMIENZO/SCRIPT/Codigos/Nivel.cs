/*
 * Loads whichever scene name is set in the nivel field.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Nivel : MonoBehaviour
{
    public string nivel;
    public void Cargarnivel ()
    {
        SceneManager.LoadScene(nivel);
    }
}
