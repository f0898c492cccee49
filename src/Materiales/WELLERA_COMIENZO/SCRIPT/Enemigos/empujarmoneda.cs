/*
 * While this body shares a trigger with a Púas-tagged collider, it gets a unit impulse, leftward
 * if its x velocity exceeds 1 and rightward otherwise; for example, 2.5 pushes left, while -3 or
 * 0.5 pushes right.
 */
using UnityEngine;

public class empujarmoneda : MonoBehaviour
{
    Rigidbody2D cuerpo;
    Vector2 impulso;
    // Start is called before the first frame update
    void Start()
    {
        cuerpo = GetComponent<Rigidbody2D>();
    }

    void OnTriggerStay2D(Collider2D collision)
    {
        if(cuerpo.velocity.x > 1)
        {
            impulso = Vector2.left;
        }
        else
        {
            impulso = Vector2.right;
        }

        if (collision.gameObject.CompareTag("Púas"))
        {
            cuerpo.AddForce(impulso, ForceMode2D.Impulse);
        }
    }
}
