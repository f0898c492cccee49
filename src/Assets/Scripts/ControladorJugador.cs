/*
 * Runs the player: it reads input for walking, jumping and attacking, and feeds the movement state
 * into the Animator. Equipment flags, coins and score live in PlayerPrefs under keys ending in the
 * current Slot string, so each save slot keeps its own. AddDamage, sent by triggers such as
 * Dañarjugador, marks the player dead, drops coins and starts muriendo. That coroutine zooms the
 * camera in, tints the sprite, banks the run score and shows gameover. While muerto is true,
 * Update skips input and equipment, so it never overwrites the coroutine's zoom and tint.
 */
using Cinemachine;
using System.Collections;
using TMPro;
using UnityEngine;

public class ControladorJugador : MonoBehaviour
{
    
    Rigidbody2D cuerpo;
    Transform orientacion;
    Animator animator;
   
    float velocidad = 5f;
    float salto = 11f;
    float tiempoesperado;
    public float aesperar;
    public LayerMask enemis;
    public LayerMask PisoInclinado;
    public GameObject espada;
    bool atackando;
    

    bool muerto = false;
    float memuero;
   
  
    SpriteRenderer sprite;
    public GameObject muerte;
    public GameObject off;
    public GameObject gameover;
    int monedassoltadas = 0;
    public GameObject monedas;
    public TextMeshProUGUI puntajegame;
    public GameObject detector;
    public CinemachineVirtualCamera camarapros;

    void Start()
    {
        cuerpo = GetComponent<Rigidbody2D>();
        orientacion = GetComponent<Transform>();
        animator = GetComponent<Animator>();
        sprite = GetComponent<SpriteRenderer>();
    }

    public void AddDamage()
    {
        // muerto makes every call after the first do nothing, including the repeated calls from a
        // hazard that keeps touching the player.
        if (muerto == false)
        {
            PlayerPrefs.SetString("Morir", "muerto");
            memuero = Time.time;
            muerto = true;
            animator.SetBool("Quieto", true);
            cuerpo.velocity = Vector3.zero;
            detector.SetActive(false);
            // Coins dropped are 1 if the player holds 1 to 4, otherwise 20% truncated: 12 coins
            // drop 2, 4 drop 1 and 0 drop 0.
            if (PlayerPrefs.GetInt("Moneda" + PlayerPrefs.GetString("Slot", ""), 0) < 5 && PlayerPrefs.GetInt("Moneda" + PlayerPrefs.GetString("Slot", ""), 0) > 0)
            {
                monedassoltadas = 1;
            }
            else
            {
                monedassoltadas = (int)(PlayerPrefs.GetInt("Moneda" + PlayerPrefs.GetString("Slot", ""), 0) * 0.2f);
            }
            PlayerPrefs.SetInt("Moneda" + PlayerPrefs.GetString("Slot", ""), (PlayerPrefs.GetInt("Moneda" + PlayerPrefs.GetString("Slot", ""), 0) - monedassoltadas));
            for (int i = 1; i <= monedassoltadas; i++)
            {
                Rigidbody2D monedaclon = Instantiate(monedas, new Vector2(transform.position.x, transform.position.y + 1), Quaternion.identity).GetComponent<Rigidbody2D>();
                // The float Random.Range includes both ends, so the cast gives 1 below 2 and 2 or
                // 3 otherwise, sending roughly half the coins right and half left.
                if ((int)Random.Range(1f,3f)==1)
                {
                    monedaclon.AddForce(new Vector2(Random.Range(1f, 4f), Random.Range(5f, 8f)), ForceMode2D.Impulse);
                }
                else
                {
                    monedaclon.AddForce(new Vector2(Random.Range(-4f, -1f), Random.Range(5f, 8f)), ForceMode2D.Impulse);
                }
            }
            StartCoroutine("muriendo");
        }
    }

    IEnumerator muriendo()
    {

       


        // Each step shrinks the lens by 0.1, so from size 5 it takes about 40 steps, and each wait
        // lasts at least one frame.
        while (camarapros.m_Lens.OrthographicSize > 1)
        {


            // This is the fraction of two thirds of a second since death; Color.Lerp clamps it, so
            // the sprite stays fully red after that.
            float r = (Time.time - memuero) / 0.66666f;

            camarapros.m_Lens.OrthographicSize = camarapros.m_Lens.OrthographicSize - 0.1f;



            sprite.color = Color.Lerp(Color.white, Color.red, r);
            yield return new WaitForSeconds(0.0066666f);
        }



        if (camarapros.m_Lens.OrthographicSize <= 1)
        {
            yield return new WaitForSeconds(0.4f);
            Instantiate(off, transform.position, Quaternion.identity);
            yield return new WaitForSeconds(0.4f);
            Instantiate(muerte, transform.position, Quaternion.identity);
            sprite.enabled = false;
            yield return new WaitForSeconds(1f);

            // Shows this run's score, adds it to the slot's running total and clears it for the
            // next run.
            puntajegame.text = PlayerPrefs.GetInt("Puntaje" + PlayerPrefs.GetString("Slot", ""), 0).ToString();
            PlayerPrefs.SetInt("PuntajeTotal" + PlayerPrefs.GetString("Slot", ""), PlayerPrefs.GetInt("PuntajeTotal" + PlayerPrefs.GetString("Slot", ""), 0) + PlayerPrefs.GetInt("Puntaje" + PlayerPrefs.GetString("Slot", ""), 0));
            PlayerPrefs.SetInt("Puntaje" + PlayerPrefs.GetString("Slot", ""), 0);
            gameover.SetActive(true);
            gameObject.SetActive(false);
        }

    }

    void ataque()
    {
        espada.SetActive(true);
    }

    void disabledataque()
    {
        espada.SetActive(false);
    }



    void Update()
    {
        if (muerto == false)
        {
            // Written every frame while alive, so the key reads vivo until AddDamage sets it to
            // muerto.
            PlayerPrefs.SetString("Morir", "vivo");
            // Equipment flags are read every frame, so a change takes effect at once: GafasE
            // widens the view, EspadaE half-tints the sprite red, and BotasE raises jump and run
            // speed.
            if (PlayerPrefs.GetInt("GafasE" + PlayerPrefs.GetString("Slot", ""), 0) == 1)
            { 
            camarapros.m_Lens.OrthographicSize = 7;
            }
            else
            {
                camarapros.m_Lens.OrthographicSize = 5;
            }
            if (PlayerPrefs.GetInt("EspadaE" + PlayerPrefs.GetString("Slot", ""), 0) == 1)
            {
                sprite.color = Color.Lerp(Color.white, Color.red, 0.5f);
            }
            else
            {
                sprite.color = Color.Lerp(Color.white, Color.red, 0f);
            }
            if (PlayerPrefs.GetInt("BotasE" + PlayerPrefs.GetString("Slot", ""), 0) == 1)
            {
                salto = 14f;
                velocidad = 8f;
            }
            else
            {
                salto = 11f;
                velocidad = 5f;
            }
            animator.SetFloat("Velocidady", cuerpo.velocity.y);


            if (Input.GetButton("Derecha"))
            {
                cuerpo.velocity = new Vector2(velocidad, cuerpo.velocity.y);
                orientacion.localScale = new(1, orientacion.localScale.y);

                animator.SetBool("Quieto", false);
            }

            // Checked after Derecha, so holding both buttons moves left.
            if (Input.GetButton("Izquierda"))
            {
                cuerpo.velocity = new Vector2(-velocidad, cuerpo.velocity.y);
                orientacion.localScale = new(-1, orientacion.localScale.y);


                animator.SetBool("Quieto", false);
            }

            if (!Input.GetButton("Derecha") && !(Input.GetButton("Izquierda")))
            {
                cuerpo.velocity = new Vector2(0, cuerpo.velocity.y);
                animator.SetBool("Quieto", true);

            }

          

            // The player counts as grounded when vertical speed is within 0.01 of zero, so a jump
            // can also fire at the top of an arc.
            if (Input.GetButtonDown("Jump") && cuerpo.velocity.y > -.01 && cuerpo.velocity.y < .01)
            {
                animator.SetBool("Quieto", false);
                cuerpo.velocity = new Vector2(cuerpo.velocity.x, salto);
            }

            // atackando is set below from the animator state and blocks a new attack trigger while
            // one is playing.
            if (Input.GetButtonDown("Fire1") && cuerpo.velocity.y > -.01 && cuerpo.velocity.y < .01 && !atackando)
            {

                animator.SetTrigger("Ataque");
            }



        }
        // The ray against the PisoInclinado layer counts the player as grounded even while sliding
        // with vertical speed.
        if ((cuerpo.velocity.y > -.01 && cuerpo.velocity.y < .01) || Physics2D.Raycast(transform.position, Vector2.down, 0.7f, PisoInclinado))
        {
            
                animator.SetBool("Pisandosuelo", true);
            
         
        }
        else
        {
            animator.SetBool("Pisandosuelo", false);
        }








        // Idle time builds up only in states tagged quiet; after aesperar seconds, esperando is
        // set and the timer goes back to zero.
        if (animator.GetCurrentAnimatorStateInfo(0).IsTag("quiet"))
        {
            tiempoesperado += Time.deltaTime;
            if (tiempoesperado >= aesperar)
            {
                animator.SetBool("esperando", true);
                tiempoesperado = 0;
            }
        }


        if (cuerpo.velocity.x != 0 || (cuerpo.velocity.y < -.01 || cuerpo.velocity.y > .01))
        {
            animator.SetBool("esperando", false);
        }



        // This runs after the input code has set velocity, so the player is held still for the
        // whole attack.
        if (animator.GetCurrentAnimatorStateInfo(0).IsTag("atacando"))
        {

            atackando = true;
            cuerpo.velocity = new Vector2(0, 0);

        }
        else
        {
            atackando = false;
        }




    }


   

































}
