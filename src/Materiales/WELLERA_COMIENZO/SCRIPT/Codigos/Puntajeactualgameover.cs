using TMPro;
using UnityEngine;

public class Puntajeactualgameover : MonoBehaviour
{
    TextMeshProUGUI puntaje;
    // Start is called before the first frame update
    void Start()
    {
        puntaje = GetComponent<TextMeshProUGUI>();
    }

    // Update is called once per frame
    void Update()
    {
        // Shows the "Puntaje" key for the stored Slot. Enemy kills add to it.
        puntaje.text = PlayerPrefs.GetInt("Puntaje" + PlayerPrefs.GetString("Slot", ""), 0).ToString();
    }
}
