using TMPro;
using UnityEngine;

public class moneyyy : MonoBehaviour
{
    TextMeshProUGUI moneda;
    // Start is called before the first frame update
    void Start()
    {
        moneda = GetComponent<TextMeshProUGUI>();
    }

    // Update is called once per frame
    void Update()
    {
        // Uses the stored Slot, so this shows the coins of the profile currently being played.
        moneda.text = PlayerPrefs.GetInt("Moneda" + PlayerPrefs.GetString("Slot", ""), 0).ToString();
    }
}
