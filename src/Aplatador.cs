/*
 * Drives a body that waits about three seconds, then falls faster and faster until a short ray
 * finds Ground below. It then rises at speed 2 until a ray finds Ground overhead, where it stops
 * and the timer starts again.
 */
using UnityEngine;

public class Aplatador : MonoBehaviour
{
    Rigidbody2D cuerpo; 
    public LayerMask Ground;
    bool subiendo;
    bool atackando;
    public float Segundo;
    float furia = -2;
    

    void Start()
    {
        cuerpo = GetComponent<Rigidbody2D>();
    }

    void Update()
    {


        if (Segundo >= 3 &&  !subiendo)
        {
            atackando = true;
        }

        if (atackando == true)
        {
            cuerpo.velocity = new Vector2(cuerpo.velocity.x,furia);
            // Speed grows by 0.3 each frame, not each second: -2, -2.3, -2.6 and so on.
            furia -= 0.3f;
        }

        if (subiendo == false)
        {
            Segundo += Time.deltaTime;
        }

      
        if (Physics2D.Raycast(transform.position,Vector2.down,0.6f,Ground))
        {
            Segundo = 0;
            atackando = false;
            subiendo = true;
            cuerpo.velocity = new Vector2(cuerpo.velocity.x, 2);
            furia = -2;
        }

        if (Physics2D.Raycast(transform.position, Vector2.up, 1.5f, Ground) && subiendo == true)
        {
            cuerpo.velocity = new Vector2(0, 0);
           subiendo = false;
            

        }
    }
}
