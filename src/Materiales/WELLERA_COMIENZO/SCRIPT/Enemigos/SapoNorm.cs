/*
 * Walking enemy whose speed and life are set in the Inspector. It turns at walls, jumps about once
 * per 800 frames, and each AddDamage hit tints it red and knocks it back. At zero life it
 * explodes, adds 50 to the slot's Puntaje preference and may drop one coin.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SapoNorm : MonoBehaviour
{
    Rigidbody2D cuerpo;
    public float speed;
    Transform escale;
    public LayerMask groundLayer;
    public LayerMask EnemyLayer;
    /// <summary>
    /// Each hit removes 1, or 2 when EspadaE is 1.
    /// </summary>
    public int Enemylife;
    SpriteRenderer daño;
    private bool impulso;
    public Transform person;
    AudioSource saltonormal;
    public GameObject explotar;
    public GameObject explotarEspecial;
    private int suerte;
    public GameObject monedas;

    // Start is called before the first frame update
    void Start()
    {
        cuerpo = GetComponent<Rigidbody2D>();
        escale = GetComponent<Transform>();
        daño = GetComponent<SpriteRenderer>();
        saltonormal = GetComponent<AudioSource>();
    }
    public void AddDamage()
    {
        // Knockback and tint are applied before the life drops, even on the killing hit.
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
            Destroy(gameObject, 0f);
            if (PlayerPrefs.GetInt("EspadaE" + PlayerPrefs.GetString("Slot", ""), 0) == 1)
            {
                Instantiate(explotarEspecial, transform.position, Quaternion.identity);
            }
            else
            {
                Instantiate(explotar, transform.position, Quaternion.identity);
            }
            PlayerPrefs.SetInt("Puntaje" + PlayerPrefs.GetString("Slot", ""), PlayerPrefs.GetInt("Puntaje" + PlayerPrefs.GetString("Slot", ""), 0) + 50);
            if (PlayerPrefs.GetInt("SombreroVeigarE" + PlayerPrefs.GetString("Slot", ""), 0) == 1)
            {
                // Truncated to 1 to 3 with the preference and 0 to 2 without; only a 1 drops a
                // coin, so about one in three either way.
                suerte = (int)Random.Range(1f, 4f);
            }
            else
            {
                suerte = (int)Random.Range(0f, 3f);
            }
            if (suerte == 1)
            {
                Instantiate(monedas, transform.position, Quaternion.identity).GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-4f, 4f), 7), ForceMode2D.Impulse);
            }
        }
    }
    IEnumerator daños()
    {
        daño.color = Color.Lerp(Color.white, Color.red, 0.5f);
        // The impulse follows person's x scale times 4, plus 2 upward.
        cuerpo.AddForce(new Vector2(person.localScale.x * 4, 2), ForceMode2D.Impulse);
        impulso = true;
        // The red tint lasts 0.7 s; Update clears the impulso flag separately.
        yield return new WaitForSeconds(0.7f);
        daño.color = Color.white;

    }
    // Update is called once per frame
    void Update()
    {
        if (!impulso)
        {
            cuerpo.velocity = new Vector2(speed, cuerpo.velocity.y);
        }
        else
        {
            // Walking control resumes once vertical speed is nearly zero after the knockback.
            if (cuerpo.velocity.y > -0.001f && cuerpo.velocity.y < 0.001f)
            {
                impulso = false;
            }
        }


        // The x scale ends negative when speed > 0 and positive otherwise.
        if (escale.localScale.x < 0)
        {
            escale.localScale = new Vector2(-escale.localScale.x, escale.localScale.y); 
        }

        if (speed > 0)
        {
            escale.localScale = new Vector2(-escale.localScale.x, escale.localScale.y);
        }
        else
        {
            escale.localScale = new Vector2(escale.localScale.x, escale.localScale.y);
        }

        // Turns only when ground lies within 0.5 ahead and not within 0.6 behind.
        if (Physics2D.Raycast(transform.position, new Vector2(speed, 0), 0.5f, groundLayer) && !Physics2D.Raycast(transform.position, new Vector2(-speed, 0), 0.6f, groundLayer))
        {
            speed = speed * -1;
        }


        // The int cast of a 0 to 800 draw equals 2 for draws in [2, 3), about once per 800 frames.
        if ((int)Random.Range(0f, 800f) == 2)
        {
            cuerpo.velocity = new Vector2(speed, 7);
            saltonormal.Play();
        }
    }
}
