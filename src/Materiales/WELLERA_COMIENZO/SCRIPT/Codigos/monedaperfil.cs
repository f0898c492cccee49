using TMPro;
using UnityEngine;

public class monedaperfil : MonoBehaviour
{
    TextMeshProUGUI moneda;
    public string slot;
    // Start is called before the first frame update
    void Start()
    {
        moneda = GetComponent<TextMeshProUGUI>();
    }

    // Update is called once per frame
    void Update()
    {
        // Uses the slot set in the inspector, so one label per profile can show that profile's
        // coins.
        moneda.text = PlayerPrefs.GetInt("Moneda" + slot, 0).ToString();
    }
}
