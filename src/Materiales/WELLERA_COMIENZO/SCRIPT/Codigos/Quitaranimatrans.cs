/*
 * Calling JAJA destroys the object this component sits on.
 */
using UnityEngine;

public class Quitaranimatrans : MonoBehaviour
{
    public void JAJA ()
    {
        Destroy(gameObject, 0f);
    }
}
