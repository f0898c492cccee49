using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows its Image only if the item is owned in the slot set on this component, not in the stored
/// Slot.
/// </summary>
public class Objetoperfil : MonoBehaviour
{
    public string objeto;
    private Image Miobjeto;
    public string slot;
    // Start is called before the first frame update
    void Start()
    {
        Miobjeto = GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        // Only a stored value of exactly 1 counts as owned. A missing key reads as 0.
        if(PlayerPrefs.GetInt(objeto + slot, 0) == 1)
        {
            Miobjeto.enabled = true;
        }
        else
        {
            Miobjeto.enabled = false;
        }
    }
}
