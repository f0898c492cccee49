/*
 * Checks doors, menu buttons, pause, score texts and small scene scripts. Doors read and write
 * their state under the PlayerPrefs key named by PuertaActual, and scene loads are read back
 * through SceneManager.GetActiveScene. The three Sprite objects serve only as markers compared by
 * reference.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;
using Xunit;

public class MenusPruebas : Prueba
{
    readonly Sprite cerrada = new Sprite();
    readonly Sprite abierta = new Sprite();
    readonly Sprite bloqueada = new Sprite();

    /// <summary>
    /// Each call builds a door keyed Puerta2 that leads to Nivel2, with Bloqueada as the state used
    /// when nothing is saved.
    /// </summary>
    EntrarNivel Puerta()
    {
        EntrarNivel puerta = Nivel1.Caja("Puerta", 0, 0, 1, 2, true).AddComponent<EntrarNivel>();
        puerta.gameObject.AddComponent<SpriteRenderer>();
        (puerta.press, puerta.Abrir, puerta.Bloqueo) = (Nivel1.Prefab("Pulsa"), Nivel1.Prefab("Abrir"), Nivel1.Prefab("Bloqueo"));
        (puerta.puertaCerrada, puerta.puertaAbierta, puerta.puertaBloqueada) = (cerrada, abierta, bloqueada);
        (puerta.PuertaActual, puerta.EstadoDefault, puerta.nivel) = ("Puerta2", "Bloqueada", "Nivel2");
        return puerta;
    }

    /// <summary>
    /// E is held for one frame of the given length, then released, then two more frames run. The
    /// length changes Time.time and the fixed steps inside that frame: 0.04 s runs two or three
    /// physics steps of 1/60 s, while 1/120 s runs at most one.
    /// </summary>
    static void PulsarE(float segundos = 1 / 60f)
    {
        Input.Pulsar("E");
        Escena.Paso(segundos);
        Input.Soltar("E");
        Jugar(2);
    }

    [Fact]
    public void EntrarNivel_abre_una_puerta_cerrada_y_entra_por_una_abierta()
    {
        SceneManager.LoadScene("Lobby");
        PlayerPrefs.SetString("Puerta2", "Cerrada");
        EntrarNivel puerta = Puerta();
        Jugador(0, 0);
        Jugar(2);
        Assert.Same(cerrada, puerta.GetComponent<SpriteRenderer>().sprite);
        Assert.True(puerta.Abrir.activeSelf);
        // From Cerrada, the first E saves Abierta, swaps the sprite and the prompts, and stays in
        // Lobby. The second E loads Nivel2.
        PulsarE(0.04f);
        Assert.Equal("Abierta", PlayerPrefs.GetString("Puerta2", ""));
        Assert.Same(abierta, puerta.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal((false, true, "Lobby"), (puerta.Abrir.activeSelf, puerta.press.activeSelf, SceneManager.GetActiveScene().name));
        PulsarE(1 / 120f);
        Assert.Equal("Nivel2", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Una_puerta_bloqueada_solo_avisa_y_el_estado_guardado_elige_el_dibujo()
    {
        SceneManager.LoadScene("Lobby");
        EntrarNivel puerta = Puerta();
        GameObject jugador = Jugador(0, 0);
        Jugar(2);
        Assert.Same(bloqueada, puerta.GetComponent<SpriteRenderer>().sprite);
        // With nothing saved the door falls back to Bloqueada, so E only shows Bloqueo, saves
        // nothing and loads nothing. Bloqueo hides once the player is 5 units away.
        PulsarE();
        Assert.Equal((true, false, "", "Lobby"), (puerta.Bloqueo.activeSelf, puerta.Abrir.activeSelf, PlayerPrefs.GetString("Puerta2", ""), SceneManager.GetActiveScene().name));
        jugador.transform.position = new Vector2(5, 0);
        Jugar(1);
        Assert.False(puerta.Bloqueo.activeSelf);
        PlayerPrefs.SetString("Puerta2", "Abierta");
        EntrarNivel otra = Puerta();
        Jugar(1);
        Assert.Same(abierta, otra.GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void LobbyLevel_cierra_la_puerta_siguiente_y_vuelve_al_Lobby()
    {
        Nivel1 nivel = new Nivel1();
        nivel.jugador.transform.position = new Vector2(10, 0);
        nivel.Jugar(2);
        Input.Pulsar("E");
        Escena.Paso(1 / 120f);
        nivel.Jugar(1);
        Assert.Equal(("Cerrada", "Lobby"), (PlayerPrefs.GetString("Puerta2", ""), SceneManager.GetActiveScene().name));
    }

    [Fact]
    public void Los_botones_de_menu_cargan_sus_escenas_y_QuitarJuego_sale()
    {
        GameObject menu = new GameObject("Menu");
        menu.AddComponent<Nivel>().nivel = "Nivel3";
        menu.GetComponent<Nivel>().Cargarnivel();
        Assert.Equal("Nivel3", SceneManager.GetActiveScene().name);
        menu.AddComponent<EnterLobby>().EnterLobbyy();
        Assert.Equal("Lobby", SceneManager.GetActiveScene().name);
        SceneManager.LoadScene("Nivel3");
        menu.AddComponent<RegresaralLobby>().restart();
        Assert.Equal("Lobby", SceneManager.GetActiveScene().name);
        bool salio = false;
        // QuitarJuego is detected through Application.quitting, which the stub's Quit raises.
        Application.quitting += () => salio = true;
        menu.AddComponent<QuitarJuego>().Quitar();
        Assert.True(salio);
    }

    [Fact]
    public void Pausa_muestra_el_menu_salvo_con_otro_menu_o_muerto()
    {
        Pausa pausa = new GameObject("Pausa").AddComponent<Pausa>();
        (pausa.pausa, pausa.personaje, pausa.menuinterferencia) = (Nivel1.Prefab("MenuPausa"), Jugador(0, 0), new GameObject("Tienda"));
        // The Pausa button stays held for all three frames. Tienda is active during the first
        // frame and off afterwards. With Morir set to muerto nothing opens, and with vivo the
        // pause menu shows and the player object is hidden.
        Input.Pulsar("Pausa");
        Jugar(1);
        pausa.menuinterferencia.SetActive(false);
        PlayerPrefs.SetString("Morir", "muerto");
        Jugar(1);
        Assert.Equal((false, true), (pausa.pausa.activeSelf, pausa.personaje.activeSelf));
        PlayerPrefs.SetString("Morir", "vivo");
        Jugar(1);
        Assert.Equal((true, false), (pausa.pausa.activeSelf, pausa.personaje.activeSelf));
    }

    [Fact]
    public void Los_textos_de_puntaje_muestran_el_total_y_el_actual_de_la_ranura()
    {
        // Both texts read keys joined with the Slot value, here PuntajeTotal1 and Puntaje1.
        PlayerPrefs.SetString("Slot", "1");
        PlayerPrefs.SetInt("PuntajeTotal1", 900);
        PlayerPrefs.SetInt("Puntaje1", 40);
        TextMeshProUGUI total = new GameObject("Total").AddComponent<TextMeshProUGUI>();
        total.gameObject.AddComponent<PuntajeTotal>();
        TextMeshProUGUI actual = new GameObject("Actual").AddComponent<TextMeshProUGUI>();
        actual.gameObject.AddComponent<Puntajeactualgameover>();
        Jugar(1);
        Assert.Equal(("900", "40"), (total.text, actual.text));
    }

    [Fact]
    public void TerrenoOculto_esconde_su_mapa_cuando_entra_el_jugador()
    {
        GameObject terreno = Nivel1.Caja("Terreno", 0, 0, 2, 2, true);
        TilemapRenderer mapa = terreno.AddComponent<TilemapRenderer>();
        terreno.AddComponent<TerrenoOculto>();
        // Roca overlaps the terrain without the Player tag, and the map stays visible. Only the
        // box built by Jugador hides it.
        Nivel1.Caja("Roca", 0, 0, 1, 1, false);
        Jugar(1);
        Assert.True(mapa.enabled);
        Jugador(0, 0);
        Jugar(1);
        Assert.False(mapa.enabled);
    }

    [Fact]
    public void nonsoniud_y_Quitaranimatrans_quitan_su_objeto()
    {
        GameObject sonido = new GameObject("Sonido");
        sonido.AddComponent<AudioSource>().Play();
        sonido.AddComponent<nonsoniud>();
        GameObject transicion = new GameObject("Transicion");
        transicion.AddComponent<Quitaranimatrans>();
        // Both objects survive three frames while the sound plays and before the JAJA message.
        // Stopping the sound and sending JAJA removes them within one frame.
        Jugar(3);
        Assert.True(sonido && transicion);
        sonido.GetComponent<AudioSource>().Stop();
        transicion.SendMessage("JAJA");
        Jugar(1);
        Assert.False(sonido || transicion);
    }
}
