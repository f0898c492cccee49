/*
 * Runs a level door whose state is a per-slot PlayerPrefs string keyed by PuertaActual, falling
 * back to EstadoDefault. Start picks the door sprite. While the player stands inside, the trigger
 * acts by state: Bloqueada shows the lock notice, Cerrada lets an E press open the door, and any
 * other value lets an E press load the nivel scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EntrarNivel : MonoBehaviour
{
    public GameObject press;
    public GameObject Abrir;
    public GameObject Bloqueo;
    SpriteRenderer sprite;
    public Sprite puertaCerrada;
    public Sprite puertaAbierta;
    public Sprite puertaBloqueada;
    
    public string PuertaActual;
    public string EstadoDefault;
   
    public string nivel;
    bool dentro;
    bool pulsado;
    private void Update()
    {
        // GetKeyDown is true for one frame only, so the press is latched here and used up in
        // OnTriggerStay2D.
        if (dentro && Input.GetKeyDown(KeyCode.E))
        {
            pulsado = true;
        }
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            dentro = true;
            if(PlayerPrefs.GetString(PuertaActual + PlayerPrefs.GetString("Slot", ""), EstadoDefault) == "Bloqueada")
            {
                Bloqueo.SetActive(true);
            }
            else if (PlayerPrefs.GetString(PuertaActual + PlayerPrefs.GetString("Slot", ""), EstadoDefault) == "Cerrada")
            {
                Abrir.SetActive(true);
                if (pulsado)
                {
                    pulsado = false;
                    Abrir.SetActive(false);

                    // Opening saves Abierta, so later visits and later Start calls go straight to
                    // entering.
                    PlayerPrefs.SetString(PuertaActual + PlayerPrefs.GetString("Slot", ""), "Abierta");
                    sprite.sprite = puertaAbierta;
                }
            }
            else
            {
                press.SetActive(true);
                if (pulsado)
                {
                    pulsado = false;
                    SceneManager.LoadScene(nivel);
                }
            }
            
        }
    }
    /// <summary>
    /// Any collider that leaves clears the prompts and the latched press, not only the player.
    /// </summary>
    private void OnTriggerExit2D(Collider2D collision)
    {
        dentro = false;
        pulsado = false;
        press.SetActive(false);
        Abrir.SetActive(false);
        Bloqueo.SetActive(false);
    }
    private void Start()
    {
        sprite = GetComponent<SpriteRenderer>();

        if (PlayerPrefs.GetString(PuertaActual + PlayerPrefs.GetString("Slot", ""), EstadoDefault) == "Bloqueada")
        {
            sprite.sprite = puertaBloqueada;
        }
        else if (PlayerPrefs.GetString(PuertaActual + PlayerPrefs.GetString("Slot", ""), EstadoDefault) == "Abierta")
        {
            sprite.sprite = puertaAbierta;
        }
        else {
            sprite.sprite = puertaCerrada;
        }
       
        
    }
}
