/*
 * Enemy that chases person while a Player-tagged collider stays in its trigger, and loses life
 * through AddDamage. Each hit tints it and knocks it back, and impulso pauses the chase for 0.5 s,
 * timed in Update. At zero life it drops coins and adds 200 to the slot's Puntaje preference. It
 * then falls under Update until the Ground ray hits, and is removed at once or after 1.5 s
 * depending on EspadaE.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MurcielagoControl : MonoBehaviour
{
    Rigidbody2D cuerpo;
    Transform murcielago;
    Animator animator;
    /// <summary>
    /// Three hits kill it, or two when EspadaE is 1 (3, 1, -1).
    /// </summary>
    int Enemylife = 3;
    SpriteRenderer daño;
    /// <summary>
    /// Set by daños and cleared by Update after 0.5 s; while it is true, the chase in
    /// OnTriggerStay2D is skipped.
    /// </summary>
    private bool impulso;
    public Transform person;
    public GameObject explotar;
    public GameObject explotarEspecial;
    public GameObject monedas;
    private int suerte;
    /// <summary>
    /// Makes the death branch run once and switches Update to the falling behaviour.
    /// </summary>
    private bool muriendo;
    private float segundos;
    public LayerMask Ground;
    public GameObject golpie;

    // Start is called before the first frame update
    void Start()
    {
        cuerpo = GetComponent<Rigidbody2D>();
        murcielago = GetComponent<Transform>();
        daño = GetComponent<SpriteRenderer>();
        animator = GetComponent<Animator>();
    }
    public void AddDamage()
    {
        animator.SetTrigger("Golpiado");
        StartCoroutine(daños());
        if(PlayerPrefs.GetInt("EspadaE" + PlayerPrefs.GetString("Slot", ""), 0) == 1)
        {
            Enemylife -= 2;
        }
        else
        {
            Enemylife--;
        }
        if (Enemylife <= 0)
        {
            if (!muriendo)
            {
                golpie.SetActive(false);
                muriendo = true;
                animator.SetBool("Muriendo", true);
                if (PlayerPrefs.GetInt("EspadaE" + PlayerPrefs.GetString("Slot", ""), 0) == 1)
                {
                    Destroy(gameObject, 0f);
                    Instantiate(explotarEspecial, transform.position, Quaternion.identity);
                }
                else
                {
                    StartCoroutine(morir());
                }
                if (PlayerPrefs.GetInt("SombreroVeigarE" + PlayerPrefs.GetString("Slot", ""), 0) == 1)
                {
                    // The int cast truncates, so this gives 1 to 3 (4 only at the exact maximum);
                    // without the preference it gives 1 to 4.
                    suerte = (int)Random.Range(1f, 4f);
                }
                else
                {
                    suerte = (int)Random.Range(1f, 5f);
                }
                // Coin counts are 6 for a roll of 1 or 2, 7 for 3 and 5 for 4, each coin flung
                // with a random sideways push and an upward push of 7.
                if (suerte == 1 || suerte == 2)
                {
                    for (int i = 1; i <= 6; i++)
                    {
                        Instantiate(monedas, transform.position, Quaternion.identity).GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-4f, 4f), 7), ForceMode2D.Impulse);
                    }
                }
                if (suerte == 3)
                {
                    for (int i = 1; i <= 7; i++)
                    {
                        Instantiate(monedas, transform.position, Quaternion.identity).GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-4f, 4f), 7), ForceMode2D.Impulse);
                    }
                }
                if (suerte == 4)
                {
                    for (int i = 1; i <= 5; i++)
                    {
                        Instantiate(monedas, transform.position, Quaternion.identity).GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-4f, 4f), 7), ForceMode2D.Impulse);
                    }
                }

                PlayerPrefs.SetInt("Puntaje" + PlayerPrefs.GetString("Slot", ""), PlayerPrefs.GetInt("Puntaje" + PlayerPrefs.GetString("Slot", ""), 0) + 200);
            }
        }
    }

    IEnumerator daños()
    {
        daño.color = Color.Lerp(Color.white, Color.red, 0.5f);
        cuerpo.velocity = new Vector2(person.localScale.x * 4, 2);
        impulso = true;
        yield return new WaitForSeconds(0.5f);
        daño.color = Color.white;

    }
    IEnumerator morir()
    {
        // Leaves 1.5 s for the downward fall driven in Update before it spawns the explosion 0.4
        // below and removes the bat.
        yield return new WaitForSeconds(1.5f);
        Instantiate(explotar, new Vector2(transform.position.x, transform.position.y - 0.4f), Quaternion.identity);
        Destroy(gameObject, 0f);
    }

    private void OnTriggerStay2D(Collider2D collision)
    {

        if (collision.gameObject.CompareTag("Player"))
        {
            if (!impulso)
            {
                if (!muriendo)
                {
                    // Velocity is the raw offset to person, so speed grows with distance; for
                    // example, an offset of (3, 4) gives a speed of 5.
                    cuerpo.velocity = new Vector2(person.position.x - murcielago.position.x, person.position.y - murcielago.position.y);

                    // Close up, the offset is tripled so the bat doesn't stall: (0.5, 0.3) becomes
                    // (1.5, 0.9).
                    if (cuerpo.velocity.magnitude < 2.0f)
                    {
                        cuerpo.velocity = cuerpo.velocity * 3;
                    }

                    if (cuerpo.velocity.x > 0f)
                    {
                        murcielago.localScale = new Vector2(1, 1);
                    }
                    else
                    {
                        if (cuerpo.velocity.x < 0f)
                        {
                            murcielago.localScale = new Vector2(-1, 1);
                        }
                    }
                }

            }
        }
    }

    void Update()
    {
         if (impulso)
         {
             segundos = segundos + Time.deltaTime;
             if (segundos >= 0.5f)
             {
                 impulso = false;
                 segundos = 0;
             }
        }

        if (muriendo)
        {
            cuerpo.velocity = Vector2.down * 3;
            // When ground lies within 0.9 below, the Ploof flag is set and the fall stops.
            if(Physics2D.Raycast(transform.position, Vector2.down,0.9f,Ground))
            {
                animator.SetBool("Ploof", true);
                cuerpo.velocity = Vector2.zero;
            }
        }
    }
}
