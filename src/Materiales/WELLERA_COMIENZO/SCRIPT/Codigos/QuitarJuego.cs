/*
 * Quits the running application when Quitar is called.
 */
using UnityEngine;

public class QuitarJuego : MonoBehaviour
{
    public void Quitar ()
    {
        Application.Quit();
    }
}
