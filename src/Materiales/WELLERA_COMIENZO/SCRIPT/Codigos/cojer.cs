/*
 * Pickup that reacts to a Player-tagged collider: it spawns particulas and cojida, adds valor to
 * the slot's Moneda preference and removes itself.
 */
using UnityEngine;

public class cojer : MonoBehaviour
{
    public int valor = 1;
    public GameObject particulas;
    private GameObject masmonei;
    public GameObject cojida;

    public void Start()
    {
        masmonei = GameObject.FindGameObjectWithTag("Monedas");
        // A zero valor is replaced by 1 so the pickup still counts.
        if (valor == 0)
        {
            valor = 1;
        }
    }

    private void OnTriggerEnter2D(Collider2D hurtbox)
    {
        if (hurtbox.CompareTag("Player"))
        {
            Instantiate(particulas, transform.position, Quaternion.identity);
            Instantiate(cojida, transform.position, Quaternion.identity);
            // For example, a stored 10 plus a valor of 1 gives 11.
            PlayerPrefs.SetInt("Moneda" + PlayerPrefs.GetString("Slot", ""), PlayerPrefs.GetInt("Moneda" + PlayerPrefs.GetString("Slot", ""), 0) + valor);
            Destroy(gameObject, 0f);
        }
    }

    void Update()
    {

    }
}
