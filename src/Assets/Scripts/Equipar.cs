/*
 * Toggles a per-slot equip flag between 0 and 1 and labels the button Equipar or Desequipar to
 * match. The button becomes clickable once Compral has stored Comprado under objetoComprar for
 * this slot. Update only ever turns the button on.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Equipar : MonoBehaviour
{
    public string objetoComprar;
    public string objetoEquipado;
    TextMeshProUGUI texto;
    Button botón;
    public void equipar()
    {
      // A missing key reads as 0, so the first click equips.
      if(PlayerPrefs.GetInt(objetoEquipado + PlayerPrefs.GetString("Slot", ""), 0) == 0)
      {
                PlayerPrefs.SetInt(objetoEquipado + PlayerPrefs.GetString("Slot", ""), 1);
                texto.text = "Desequipar";
            }
      else {
                PlayerPrefs.SetInt(objetoEquipado + PlayerPrefs.GetString("Slot", ""), 0);
                texto.text = "Equipar";
            }
      
    }
    public void Start()
    {
        botón = GetComponent<Button>();
        texto = GetComponentInChildren<TextMeshProUGUI>();
        if (PlayerPrefs.GetInt(objetoEquipado + PlayerPrefs.GetString("Slot", ""), 0) == 1)
        {
            texto.text = "Desequipar";
        }
        else
        {
            texto.text = "Equipar";
        }
    }
    private void Update()
    {
       if(PlayerPrefs.GetString(objetoComprar + PlayerPrefs.GetString("Slot", ""), "")=="Comprado")
        {
            botón.interactable = true;
        }
    }
}
