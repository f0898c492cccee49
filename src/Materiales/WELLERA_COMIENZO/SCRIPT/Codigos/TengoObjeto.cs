using UnityEngine;

public class TengoObjeto : MonoBehaviour
{
    public string objeto;
    private SpriteRenderer Miobjeto;
    public SpriteRenderer Player;
    // Start is called before the first frame update
    void Start()
    {
        Miobjeto = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // The item sprite is shown only when the item is owned in the active slot and the Player
        // sprite is visible, so it hides along with the player.
        if(PlayerPrefs.GetInt(objeto + PlayerPrefs.GetString("Slot", ""), 0) == 1 && Player.enabled)
        {
            Miobjeto.enabled = true;
        }
        else
        {
            Miobjeto.enabled = false;
        }
    }
}
