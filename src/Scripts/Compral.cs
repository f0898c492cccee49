/*
 * Buys an item for precio coins from the slot's Moneda total and marks it Comprado, which lets the
 * matching Equipar button unlock. The button is disabled once the item is bought.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Compral : MonoBehaviour
{
    public string objetoComprar;
    Button botón;
    TextMeshProUGUI texto;
    public int precio;

    public void comprar()
    {
        // With too few coins nothing happens; a precio of 0 always succeeds.
        if (PlayerPrefs.GetInt("Moneda" + PlayerPrefs.GetString("Slot",""), 0) >= precio)
        {
            PlayerPrefs.SetString(objetoComprar + PlayerPrefs.GetString("Slot", ""), "Comprado");
            PlayerPrefs.SetInt("Moneda" + PlayerPrefs.GetString("Slot", ""), (PlayerPrefs.GetInt("Moneda" + PlayerPrefs.GetString("Slot", ""), 0) - precio));
            botón.interactable = false;
            texto.text = "Comprado";

        }
    }
    public void Start()
    {
        botón = GetComponent<Button>();
        texto = GetComponentInChildren<TextMeshProUGUI>();

        // Restores the bought state when the scene loads.
        if (PlayerPrefs.GetString(objetoComprar + PlayerPrefs.GetString("Slot", ""), "") == "Comprado")
        {
            texto.text = "Comprado";
            botón.interactable = false;
        }
    }
}
