using UnityEngine;

public class nonsoniud : MonoBehaviour
{
    AudioSource sonido;
    // Start is called before the first frame update
    void Start()
    {
        sonido = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // If the clip was never started, the object is destroyed on its first Update.
        if(sonido.isPlaying == false)
        {
            Destroy(gameObject, 0f);
        }
    }
}
