/*
 * Walking enemy that turns at walls and jumps about once per 800 frames until it is first hit.
 * Every AddDamage hit tints it red, knocks it back and adds 2 to the size of its speed. The first
 * hit also switches it to hopping with a vertical speed of 8 whenever it rests on ground. At zero
 * life it explodes, adds 80 to the slot's Puntaje preference and may drop coins.
 */
using UnityEngine;

public class Sapodemon : MonoBehaviour
{
    private float speed = 3;
    Rigidbody2D cuerpo;
    Transform escale;
    Collider2D colision;
    public LayerMask groundLayer;
    public LayerMask EnemyLayer;
    public int Enemylife;
    /// <summary>
    /// The first hit sets this to 0, which stops the random roll and turns on grounded hops.
    /// </summary>
    private float probabilidaddesalto = 800;
    SpriteRenderer daño;
    private bool impulso;
    public Transform person;
    AudioSource saltonormal;
    public GameObject explotar;
    public GameObject explotarEspecial;
    public GameObject monedas;
    private int suerte;
    // Start is called before the first frame update
    void Start()
    {
        cuerpo = GetComponent<Rigidbody2D>();
        escale = GetComponent<Transform>();
        colision = GetComponent<Collider2D>();
        daño = GetComponent<SpriteRenderer>();
        saltonormal = GetComponent<AudioSource>();
    }

    public void AddDamage()
    {
        // A plain call, not a coroutine, so the red tint is set and never reset here.
        daños();
        if (PlayerPrefs.GetInt("EspadaE" + PlayerPrefs.GetString("Slot", ""), 0) == 1)
        {
            Enemylife -= 2;
        }
        else
        {
            Enemylife--;
        }

        if (speed > 0)
        {
            // Keeps the direction while speeding up, for example 3 to 5 or -3 to -5.
            speed = speed + 2;
        }
        else
        {
            speed = speed - 2;
        }
        probabilidaddesalto = 0;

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
            if (PlayerPrefs.GetInt("SombreroVeigarE" + PlayerPrefs.GetString("Slot", ""), 0) == 1)
            {
                // Truncated to 1 to 3 with the preference and 0 to 4 without.
                suerte = (int)Random.Range(1f, 4f);
            }
            else
            {
                suerte = (int)Random.Range(0f, 5f);
            }
            // A roll of 1 or 2 drops one coin, 3 drops two, and 0 or 4 drops none.
            if (suerte == 1 || suerte == 2)
            {
                Instantiate(monedas, transform.position, Quaternion.identity).GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-4f, 4f), 7), ForceMode2D.Impulse);
            }
            if (suerte == 3)
            {
                for(int i = 1; i <= 2; i++)
                {
                    Instantiate(monedas, transform.position, Quaternion.identity).GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-4f, 4f), 7), ForceMode2D.Impulse);
                }
            }
            PlayerPrefs.SetInt("Puntaje" + PlayerPrefs.GetString("Slot", ""), PlayerPrefs.GetInt("Puntaje" + PlayerPrefs.GetString("Slot", ""), 0) + 80);
        }
    }
    void daños()
    {
        daño.color = Color.Lerp(Color.white, Color.red, 1f);
        cuerpo.AddForce(new Vector2(person.localScale.x * 4, 2), ForceMode2D.Impulse);
        impulso = true;
    }
    void Update()
    {
        if (!impulso)
        {
            cuerpo.velocity = new Vector2(speed, cuerpo.velocity.y);
        }
        else
        {
            // Knockback ends when vertical speed is close to zero.
            if (cuerpo.velocity.y > -0.001f && cuerpo.velocity.y < 0.001f)
            {
                impulso = false;
            }
        }

        if (escale.localScale.x < 0)
        {
            escale.localScale = new Vector2(-escale.localScale.x, escale.localScale.y);
        }

        // The x scale ends negative while moving right and positive otherwise.
        if (speed > 0)
        {
            escale.localScale = new Vector2(-escale.localScale.x, escale.localScale.y);
        }
        else
        {
            escale.localScale = new Vector2(escale.localScale.x, escale.localScale.y);
        }


        // Reverses when ground lies within 0.5 ahead but not within 0.6 behind.
        if (Physics2D.Raycast(transform.position, new Vector2(speed, 0), 0.5f, groundLayer) && !Physics2D.Raycast(transform.position, new Vector2(-speed, 0), 0.6f, groundLayer))
        {
            speed = speed * -1;
        }

        // Range(0, 0) returns 0, so after the first hit this never fires.
        if ((int)Random.Range(0, probabilidaddesalto) == 2)
        {
            cuerpo.velocity = new Vector2(speed, 9);
            saltonormal.Play();
        }

        // Needs near-zero vertical speed and ground within 0.5 below, so it repeats after each
        // landing.
        if (cuerpo.velocity.y > -0.01f && cuerpo.velocity.y < 0.01f && probabilidaddesalto == 0 && Physics2D.Raycast(transform.position, Vector2.down, 0.5f, groundLayer))
        {
            cuerpo.velocity = new Vector2(speed, 8);
            saltonormal.Play();
        }
    }

}
