/*
 * Saves slot as the Slot preference, which other scripts append to their keys.
 */
using UnityEngine;

public class cargarperfil : MonoBehaviour
{
    public string slot;
    public void cargarperrfil ()
    {
        PlayerPrefs.SetString("Slot", slot);
    }
}
