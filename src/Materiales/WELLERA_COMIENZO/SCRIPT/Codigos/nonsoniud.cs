using UnityEngine;

public class nonsoniud : MonoBehaviour
{
    AudioSource sadasd;
    // Start is called before the first frame update
    void Start()
    {
        sadasd = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if(sadasd.isPlaying == false)
        {
            Destroy(gameObject, 0f);
        }
    }
}
