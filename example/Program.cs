// The host's part of Unity for one level: builds in code the objects that the level's scene would hold, with the
// game's own scripts, then plays the frames that each line of standard input asks for and prints the state.
using System;
using System.Collections.Generic;
using System.Linq;
using Cinemachine;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Nivel1
{
    /// <summary>
    /// Layer indices; the same numbers become bit masks as 1 &lt;&lt; Suelo, which is 256, for the
    /// fields that take a layer mask.
    /// </summary>
    public const int Suelo = 8;
    public const int Detector = 9;
    public readonly GameObject jugador;
    public readonly GameObject sapo;
    public readonly GameObject gameover;
    public readonly TextMeshProUGUI monedas;
    public readonly TextMeshProUGUI puntaje;
    readonly Animator animator;
    /// <summary>
    /// Frames left until Jugar ends the current attack; it is set to 20 when an attack starts, and
    /// 0 means none is under way.
    /// </summary>
    int finAtaque;

    public Nivel1()
    {
        SceneManager.LoadScene("Nivel1");
        GameObject camara = new GameObject("Camara");
        camara.AddComponent<CinemachineVirtualCamera>();
        gameover = Prefab("GameOver");
        // The final score text is a child of the game-over panel, which starts hidden because
        // Prefab makes it inactive.
        TextMeshProUGUI puntajegame = Hijo(new GameObject("PuntajeGameOver"), gameover, 0, 0).AddComponent<TextMeshProUGUI>();
        GameObject moneda = Moneda(0, 0);
        // This coin sits at the player's start point and stays inactive; it is only the coin
        // handed to ControladorJugador and SapoNorm through their monedas fields.
        moneda.SetActive(false);

        jugador = Caja("Jugador", 0, 0, 0.8f, 1, false);
        jugador.tag = "Player";
        jugador.AddComponent<Rigidbody2D>();
        animator = jugador.AddComponent<Animator>();
        // The stub Animator reports only this tag as its state, so Jugar switches it between quiet
        // and atacando in place of real animation states.
        animator.etiquetaEstado = "quiet";
        jugador.AddComponent<SpriteRenderer>();
        ControladorJugador controlador = jugador.AddComponent<ControladorJugador>();
        // The sword is a trigger placed 0.8 to the right of the player's centre, and it starts
        // inactive.
        controlador.espada = Hijo(Caja("Espada", 0, 0, 0.8f, 0.6f, true), jugador, 0.8f, 0);
        controlador.espada.AddComponent<DañarEnemigo>();
        controlador.espada.SetActive(false);
        controlador.detector = Hijo(Caja("Detector", 0, 0, 0.8f, 1, false), jugador, 0, 0);
        controlador.detector.layer = Detector;
        controlador.camarapros = camara.GetComponent<CinemachineVirtualCamera>();
        controlador.gameover = gameover;
        controlador.puntajegame = puntajegame;
        controlador.monedas = moneda;
        controlador.off = Prefab("Off");
        controlador.muerte = Prefab("Muerte");
        controlador.PisoInclinado = 1 << Suelo;
        controlador.aesperar = 5;

        // The floor spans x from -5 to 25 and y from -1.5 to -0.5, so the player's box starts edge
        // to edge with it, which BoxCollider2D.Toca's strict test does not count as overlap (1 is
        // not less than (1 + 1) / 2).
        Caja("Piso", 10, -1, 30, 1, false).layer = Suelo;
        // The wall covers x 11.5 to 12.5, just past the exit at x 10.
        Caja("Pared", 12, 0, 1, 3, false).layer = Suelo;
        // The frog starts 4 units right of the player, with the live coin at x 2 between them and
        // the spikes at x -3 on the other side.
        sapo = Caja("Sapo", 4, 0, 0.8f, 0.8f, false);
        sapo.tag = "Enemigo";
        sapo.AddComponent<Rigidbody2D>();
        sapo.AddComponent<SpriteRenderer>();
        sapo.AddComponent<AudioSource>();
        SapoNorm sapoNorm = sapo.AddComponent<SapoNorm>();
        sapoNorm.speed = -1;
        sapoNorm.Enemylife = 1;
        sapoNorm.groundLayer = 1 << Suelo;
        sapoNorm.person = jugador.transform;
        sapoNorm.explotar = Prefab("Explosion");
        sapoNorm.explotarEspecial = Prefab("ExplosionEspecial");
        sapoNorm.monedas = moneda;
        Moneda(2, 0);
        Caja("Pinchos", -3, 0, 1, 1, true).AddComponent<Dañarjugador>();
        // Estado prints the text of these two labels as the scripts attached to them leave it.
        monedas = new GameObject("Monedas").AddComponent<TextMeshProUGUI>();
        monedas.gameObject.AddComponent<moneyyy>();
        puntaje = new GameObject("Puntaje").AddComponent<TextMeshProUGUI>();
        puntaje.gameObject.AddComponent<Puntajeactualgameover>();
        LobbyLevel salida = Caja("Salida", 10, 0, 1, 2, true).AddComponent<LobbyLevel>();
        salida.press = Prefab("PulsaE");
        salida.puertadesbloqueada = "Puerta2";
    }

    /// <summary>
    /// Places a box collider of the given size centred on (x, y); disparador makes it a trigger
    /// instead of a solid.
    /// </summary>
    public static GameObject Caja(string nombre, float x, float y, float ancho, float alto, bool disparador)
    {
        GameObject objeto = new GameObject(nombre);
        objeto.transform.position = new Vector2(x, y);
        BoxCollider2D caja = objeto.AddComponent<BoxCollider2D>();
        caja.size = new Vector2(ancho, alto);
        caja.isTrigger = disparador;
        return objeto;
    }

    /// <summary>
    /// Prefab objects start inactive and serve as templates; the stub's Instantiate activates each
    /// copy it makes.
    /// </summary>
    public static GameObject Prefab(string nombre)
    {
        GameObject prefab = new GameObject(nombre);
        prefab.SetActive(false);
        return prefab;
    }

    /// <summary>
    /// With worldPositionStays false the local position is kept and then set, so the child sits at
    /// (x, y) relative to its parent and moves with it.
    /// </summary>
    static GameObject Hijo(GameObject hijo, GameObject padre, float x, float y)
    {
        hijo.transform.SetParent(padre.transform, false);
        hijo.transform.localPosition = new Vector2(x, y);
        return hijo;
    }

    static GameObject Moneda(float x, float y)
    {
        // Each coin gets its own particle and sound templates.
        GameObject moneda = Caja("Moneda", x, y, 0.5f, 0.5f, true);
        moneda.AddComponent<Rigidbody2D>();
        cojer cojer = moneda.AddComponent<cojer>();
        cojer.particulas = Prefab("Particulas");
        cojer.cojida = Prefab("SonidoMoneda");
        return moneda;
    }

    /// <summary>
    /// Each frame advances the scene by 1/60 s and then stands in for animation events: a set
    /// Ataque trigger is consumed, the player receives ataque, and 20 frames (a third of a second)
    /// later it receives disabledataque. A trigger set during that countdown restarts it at 20 with
    /// no disabledataque in between.
    /// </summary>
    public void Jugar(int cuadros)
    {
        for (int i = 0; i < cuadros; i++)
        {
            Escena.Paso(1 / 60f);
            if (animator.GetBool("Ataque"))
            {
                // The stub keeps a trigger set until it is reset, so without this every later
                // frame would start a new attack.
                animator.ResetTrigger("Ataque");
                animator.etiquetaEstado = "atacando";
                jugador.SendMessage("ataque");
                finAtaque = 20;
            }
            else if (finAtaque > 0 && --finAtaque == 0)
            {
                jugador.SendMessage("disabledataque");
                animator.etiquetaEstado = "quiet";
            }
        }
    }

    public string Estado()
    {
        // Coins and score are stored per save slot: with slot 1 the keys are Moneda1 and Puntaje1.
        string slot = PlayerPrefs.GetString("Slot", "");
        // The (Vector2) cast drops z, and the sapo check uses Object's bool conversion, which
        // turns false once the frog is destroyed.
        return $"jugador {(Vector2)jugador.transform.position} velocidad {jugador.GetComponent<Rigidbody2D>().velocity}"
            + $" | monedas {PlayerPrefs.GetInt("Moneda" + slot, 0)} puntaje {PlayerPrefs.GetInt("Puntaje" + slot, 0)}"
            + $" | textos \"{monedas.text}\" \"{puntaje.text}\" | sapo {(sapo ? "vida " + sapo.GetComponent<SapoNorm>().Enemylife : "destruido")}"
            + $" | gameover {(gameover.activeSelf ? "visible" : "oculto")} | escena {SceneManager.GetActiveScene().name}";
    }

    static void Main()
    {
        // A fixed seed makes the same input give the same output on every run.
        UnityEngine.Random.InitState(1);
        Nivel1 nivel = new Nivel1();
        List<string> sostenidos = new List<string>();
        string linea;
        // Each line names the buttons to hold and may end with a frame count, so a b 30 holds a
        // and b for 30 frames; without a count the line plays 1 frame, and an empty line releases
        // every button.
        while ((linea = Console.ReadLine()) != null)
        {
            List<string> botones = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
            int cuadros = botones.Count > 0 && int.TryParse(botones[^1], out int leidos) ? leidos : 1;
            // Every numeric token is dropped, not only the last, so in 5 a the 5 is neither a
            // button nor the count and the line plays 1 frame.
            botones.RemoveAll(boton => int.TryParse(boton, out _));
            // Buttons held on the previous line but absent now are released before this line's
            // buttons are pressed; a button on both lines stays held, though Pulsar is called for
            // it again.
            sostenidos.Except(botones).ToList().ForEach(Input.Soltar);
            botones.ForEach(Input.Pulsar);
            sostenidos = botones;
            nivel.Jugar(cuadros);
            Console.WriteLine(nivel.Estado());
        }
    }
}
