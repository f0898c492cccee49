/*
 * Erases every PlayerPrefs key, wiping progress in all save slots.
 */
using UnityEngine;

public class Eliminardatos : MonoBehaviour
{
    public void eliminacion()
    {
        PlayerPrefs.DeleteAll();
    }
}
