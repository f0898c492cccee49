using TMPro;
using UnityEngine;

/// <summary>
/// Shows the total score saved for the active slot, refreshed every frame.
/// </summary>
public class PuntajeTotal : MonoBehaviour
{
    TextMeshProUGUI total;
    // Start is called before the first frame update
    void Start()
    {
        total = GetComponent<TextMeshProUGUI>();
    }

    // Update is called once per frame
    void Update()
    {
        // Reads the key "PuntajeTotal" plus the stored Slot value. A missing key shows 0.
        total.text = PlayerPrefs.GetInt("PuntajeTotal" + PlayerPrefs.GetString("Slot", ""), 0).ToString();
    }
}
