/*
 * Controls a melee enemy that chases and attacks whatever the EnemyDetector-layer rays find within
 * 10 units to either side. Each AddDamage call, sent by triggers such as DañarEnemigo, lowers life
 * and raises speed. Then it either knocks the enemy back through daños or kills it. While a
 * knockback has impulso set, Update stops chasing until the hurt state ends. On death the enemy
 * drops coins by a random roll and adds puntajedado to the slot's Puntaje key, which the player
 * controller later adds to PuntajeTotal.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Enemigodetectorcontrol : MonoBehaviour
{
    Rigidbody2D cuerpo;
    public LayerMask EnemyDetector;
    Animator animator;
    Transform miescala;
    float speed = 4f;
    bool impulso;
    public Transform person;
    public int Enemylife = 3;
    SpriteRenderer daño;
    public float fuerzaempuje=1.5f;
    int suerte;
    public GameObject explotarEspecial;
    public GameObject monedas;
    bool muriendo;
    public GameObject explotar;
    public float visionataque=0.8f;
    public int moneda1;
    public int moneda2;
    public int moneda3;
    public int puntajedado=120;

    void Start()
    {
        cuerpo = GetComponent<Rigidbody2D>();
        
        animator = GetComponent<Animator>();
        miescala = GetComponent<Transform>();

        daño = GetComponent<SpriteRenderer>();
    }
    public void AddDamage()
    {
        // muriendo makes every hit after the killing one do nothing.
        if (muriendo == false)
        {
            // With the EspadaE flag each hit costs 2 life, so the default 3 dies on the second hit
            // (3, 1, -1) instead of the third.
            if (PlayerPrefs.GetInt("EspadaE" + PlayerPrefs.GetString("Slot", ""), 0) == 1)
            {
                Enemylife -= 2;
            }
            else
            {
                Enemylife -= 1;
            }
            // Speed rises with every hit, making later chases faster and knockbacks stronger.
            speed += 1;
            if (Enemylife > 0)
            {

                StartCoroutine("daños");

            }

            else
            {
                muriendo = true;
                if (PlayerPrefs.GetInt("EspadaE" + PlayerPrefs.GetString("Slot", ""), 0) == 1)
                {

                    // Destroy with zero delay waits until the end of the frame, so
                    // transform.position is still valid for the spawn below.
                    Destroy(gameObject, 0);
                    Instantiate(explotarEspecial, transform.position, Quaternion.identity);
                }
                else
                {
                   

                    StartCoroutine("morir");
                }
                if (PlayerPrefs.GetInt("SombreroVeigarE" + PlayerPrefs.GetString("Slot", ""), 0) == 1)
                {
                    // The float roll is truncated: 1 to 4 gives 1 to 3, and 1 to 5 gives 1 to 4.
                    // Under SombreroVeigarE, the moneda1 outcome comes only from the exact top
                    // value.
                    suerte = (int)Random.Range(1f, 4f);
                }
                else
                {
                    suerte = (int)Random.Range(1f, 5f);
                }
                // Rolls 1 and 2 drop moneda2 coins, 3 drops moneda3 and 4 drops moneda1; each coin
                // gets a random sideways push and a fixed upward one.
                if (suerte == 1 || suerte == 2)
                {
                    for (int i = 1; i <= moneda2; i++)
                    {
                        Instantiate(monedas, transform.position, Quaternion.identity).GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-4f, 4f), 7), ForceMode2D.Impulse);
                    }

                }
                if (suerte == 3)
                {
                    for (int i = 1; i <= moneda3; i++)
                    {
                        Instantiate(monedas, transform.position, Quaternion.identity).GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-4f, 4f), 7), ForceMode2D.Impulse);
                    }

                }
                if (suerte == 4)
                {
                    for (int i = 1; i <= moneda1; i++)
                    {
                        Instantiate(monedas, transform.position, Quaternion.identity).GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-4f, 4f), 7), ForceMode2D.Impulse);
                    }

                }
                PlayerPrefs.SetInt("Puntaje" + PlayerPrefs.GetString("Slot", ""), PlayerPrefs.GetInt("Puntaje" + PlayerPrefs.GetString("Slot", ""), 0)+ puntajedado);

            }


        }
    }

    IEnumerator daños()
    {
      animator.SetTrigger("Golpiado");
      daño.color = Color.Lerp(Color.white, Color.red, 0.5f);
      // Pushes along the sign of person's x scale. With the defaults, the first hit gives speed 5
      // times fuerzaempuje 1.5, an impulse of 7.5 per unit of scale.
      cuerpo.AddForce(new Vector2(person.localScale.x * speed * fuerzaempuje, 2), ForceMode2D.Impulse);
      // Chasing in Update pauses until the hurt state ends and vertical speed settles.
      impulso = true;
      yield return new WaitForSeconds(0.3f);
      daño.color = Color.white;


    }

    IEnumerator morir()
    {
        cuerpo.velocity = Vector2.zero;

        animator.SetBool("Muriendo", true);
        yield return new WaitForSeconds(1.5f);
        Instantiate(explotar, new Vector2(transform.position.x, transform.position.y - 0.4f), Quaternion.identity);
        Destroy(gameObject, 0);
    }
    void Update()
    {
        if (impulso==false && muriendo==false)
        {

            // Right is tested first, so a target seen on both sides is chased to the right.
            if (Physics2D.Raycast(transform.position, Vector2.right, 10, EnemyDetector))
            {
                // These flips leave x scale positive when chasing right and negative when chasing
                // left, so the sign of the scale marks which way the enemy faces.
                if (miescala.localScale.x < 0)
                {
                    miescala.localScale = new Vector2(miescala.localScale.x * -1, miescala.localScale.y);
                }
                cuerpo.velocity = new Vector2(speed, cuerpo.velocity.y);
                animator.SetBool("Persiguiendo", true);
                miescala.localScale = new Vector2(miescala.localScale.x, miescala.localScale.y);
            }
            else
            if (Physics2D.Raycast(transform.position, Vector2.left, 10, EnemyDetector))
            {
                if (miescala.localScale.x < 0)
                {
                    miescala.localScale = new Vector2(miescala.localScale.x * -1, miescala.localScale.y);
                }

                cuerpo.velocity = new Vector2(-speed, cuerpo.velocity.y);
                animator.SetBool("Persiguiendo", true);
                miescala.localScale = new Vector2(-miescala.localScale.x, miescala.localScale.y);

            }
            else
            {
                cuerpo.velocity = new Vector2(0, cuerpo.velocity.y);

                animator.SetBool("Persiguiendo", false);



            }
            // A ray visionataque long, in the facing direction, starts an attack unless one is
            // already playing.
            if (Physics2D.Raycast(transform.position, new Vector2(miescala.localScale.x, 0), visionataque, EnemyDetector))
            {
    
                if (animator.GetCurrentAnimatorStateInfo(0).IsTag("ataque") == false)
                {

                    cuerpo.velocity = new Vector2(0, cuerpo.velocity.y);
                    animator.SetTrigger("Ataque");

                }

            }
            if (animator.GetCurrentAnimatorStateInfo(0).IsTag("ataque"))
            {

              
                cuerpo.velocity = new Vector2(0, cuerpo.velocity.y);



            }

        }
        else
        {
            // Knockback ends once the state is no longer tagged herido and the body is nearly at
            // rest vertically.
            if (animator.GetCurrentAnimatorStateInfo(0).IsTag("herido") == false && ((cuerpo.velocity.y > -.001 && cuerpo.velocity.y < .001)))
            {

                impulso = false;


            }
        }
    }
}
