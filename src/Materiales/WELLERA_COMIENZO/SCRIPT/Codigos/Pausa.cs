using UnityEngine;

public class Pausa : MonoBehaviour
{
    public GameObject pausa;
    public GameObject personaje;
    public GameObject menuinterferencia;
    // Start is called before the first frame update
    void Start()
    {
     
    }

    // Update is called once per frame
    void Update()
    {
        // GetButton stays true while the button is held, so this runs every held frame. The pause
        // is blocked while menuinterferencia is open or after Morir is "muerto".
        if (Input.GetButton("Pausa") && !menuinterferencia.activeInHierarchy && PlayerPrefs.GetString("Morir", "") != "muerto")
        {
            pausa.SetActive(true);
            // The character is disabled while the pause menu is open. Nothing in this class undoes
            // either change.
            personaje.SetActive(false);
        }
    }
}
