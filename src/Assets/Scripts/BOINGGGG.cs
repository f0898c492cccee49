/*
 * Launches any Player-tagged body straight up at impulso on every physics step it stays in the
 * trigger, wiping its horizontal speed.
 */
using UnityEngine;

public class BOINGGGG : MonoBehaviour
{
    Rigidbody2D person;
    public float impulso = 16;
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            person = collision.GetComponent<Rigidbody2D>();
            person.velocity = new Vector2(0,impulso);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
