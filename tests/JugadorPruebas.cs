/*
 * Checks the player controller on the level that Nivel1 builds. Tests press and release named
 * buttons through the Input stub, step frames, and read the body's velocity, the x scale, animator
 * flags, the camera lens and PlayerPrefs. Equipment is chosen by keys that join an item name with
 * the saved Slot, such as GafasE1 for slot 1.
 */
using Cinemachine;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JugadorPruebas : Prueba
{
    readonly Nivel1 nivel;
    readonly ControladorJugador controlador;
    readonly Rigidbody2D cuerpo;
    readonly Animator animator;

    public JugadorPruebas()
    {
        nivel = new Nivel1();
        controlador = nivel.jugador.GetComponent<ControladorJugador>();
        cuerpo = nivel.jugador.GetComponent<Rigidbody2D>();
        animator = nivel.jugador.GetComponent<Animator>();
    }

    [Fact]
    public void Derecha_e_Izquierda_mueven_y_orientan_y_sin_boton_para()
    {
        Input.Pulsar("Derecha");
        nivel.Jugar(2);
        Assert.Equal((5f, 1f), (cuerpo.velocity.x, nivel.jugador.transform.localScale.x));
        Input.Soltar("Derecha");
        Input.Pulsar("Izquierda");
        nivel.Jugar(2);
        Assert.Equal((-5f, -1f), (cuerpo.velocity.x, nivel.jugador.transform.localScale.x));
        Input.Soltar("Izquierda");
        nivel.Jugar(1);
        Assert.Equal(0, cuerpo.velocity.x);
        Assert.True(animator.GetBool("Quieto"));
    }

    [Fact]
    public void Salta_en_el_suelo_y_ataca_con_la_espada()
    {
        Input.Pulsar("Fire1");
        Escena.Paso(1 / 60f);
        Assert.True(animator.GetBool("Ataque"));
        Input.Pulsar("Jump");
        Escena.Paso(1 / 60f);
        // A grounded jump sets the vertical speed to 11, which the equipment test raises to 14.
        Assert.Equal(11, cuerpo.velocity.y);
        nivel.jugador.SendMessage("ataque");
        Assert.True(controlador.espada.activeSelf);
        nivel.jugador.SendMessage("disabledataque");
        Assert.False(controlador.espada.activeSelf);
    }

    [Fact]
    public void En_el_aire_o_atacando_no_salta_ni_ataca_ni_camina()
    {
        // An upward speed of 3 counts as airborne here, so the jump leaves it unchanged and Fire1
        // sets no attack.
        cuerpo.velocity = new Vector2(0, 3);
        Input.Pulsar("Jump");
        Input.Pulsar("Fire1");
        Escena.Paso(1 / 60f);
        Assert.Equal(3, cuerpo.velocity.y);
        Assert.False(animator.GetBool("Ataque"));
        // The buttons are released and pressed again after a frame because Input.Pulsar keeps the
        // first frame of a button that is still held. Without the release, GetButtonDown would not
        // fire a second time.
        Input.Soltar("Jump");
        Input.Soltar("Fire1");
        cuerpo.velocity = Vector2.zero;
        // With the animator state tagged atacando, neither walking nor a new attack happens, so
        // the velocity stays zero.
        animator.etiquetaEstado = "atacando";
        Escena.Paso(1 / 60f);
        Input.Pulsar("Fire1");
        Input.Pulsar("Derecha");
        Escena.Paso(1 / 60f);
        Assert.Equal(Vector2.zero, cuerpo.velocity);
        Assert.False(animator.GetBool("Ataque"));
    }

    [Fact]
    public void El_equipo_cambia_camara_velocidad_salto_y_color()
    {
        PlayerPrefs.SetString("Slot", "1");
        PlayerPrefs.SetInt("GafasE1", 1);
        PlayerPrefs.SetInt("BotasE1", 1);
        PlayerPrefs.SetInt("EspadaE1", 1);
        Input.Pulsar("Derecha");
        Input.Pulsar("Jump");
        Escena.Paso(1 / 60f);
        // With GafasE1, BotasE1 and EspadaE1 saved for slot 1, the lens grows from 5 to 7. The
        // speeds rise from (5, 11) to (8, 14), and the sprite turns halfway from white to red.
        Assert.Equal(7, controlador.camarapros.m_Lens.OrthographicSize);
        Assert.Equal(new Vector2(8, 14), cuerpo.velocity);
        Assert.Equal(Color.Lerp(Color.white, Color.red, 0.5f), nivel.jugador.GetComponent<SpriteRenderer>().color);
        PlayerPrefs.SetString("Slot", "2");
        Escena.Paso(1 / 60f);
        Assert.Equal(5, controlador.camarapros.m_Lens.OrthographicSize);
        Assert.Equal(Color.white, nivel.jugador.GetComponent<SpriteRenderer>().color);
    }

    [Fact]
    public void TengoObjeto_y_Objetoperfil_muestran_lo_equipado()
    {
        SpriteRenderer gafas = new GameObject("Gafas").AddComponent<SpriteRenderer>();
        TengoObjeto tengo = gafas.gameObject.AddComponent<TengoObjeto>();
        // TengoObjeto reads the plain GafasE key and also needs the player's sprite enabled.
        // Objetoperfil joins its slot and reads GafasE2, so each flag turns on only its own
        // display.
        tengo.objeto = "GafasE";
        tengo.Player = nivel.jugador.GetComponent<SpriteRenderer>();
        Image perfil = new GameObject("Perfil").AddComponent<Image>();
        Objetoperfil objetoperfil = perfil.gameObject.AddComponent<Objetoperfil>();
        objetoperfil.objeto = "GafasE";
        objetoperfil.slot = "2";
        nivel.Jugar(1);
        Assert.False(gafas.enabled || perfil.enabled);
        PlayerPrefs.SetInt("GafasE", 1);
        nivel.Jugar(1);
        Assert.True(gafas.enabled);
        Assert.False(perfil.enabled);
        PlayerPrefs.SetInt("GafasE2", 1);
        tengo.Player.enabled = false;
        nivel.Jugar(1);
        Assert.False(gafas.enabled);
        Assert.True(perfil.enabled);
    }

    [Fact]
    public void Los_pinchos_matan_una_vez_y_muestran_el_game_over()
    {
        PlayerPrefs.SetInt("Moneda", 12);
        PlayerPrefs.SetInt("Puntaje", 300);
        PlayerPrefs.SetInt("PuntajeTotal", 1000);
        // At x = -2.5 the player dies. Of the 12 coins, 2 are dropped, and the scene holds those 2
        // plus one coin that Nivel1 already has. The 300 points move into PuntajeTotal, and the
        // coins stay at 10 afterwards, so death is applied once.
        nivel.jugador.transform.position = new Vector2(-2.5f, 0);
        nivel.Jugar(5);
        Assert.Equal("muerto", PlayerPrefs.GetString("Morir", ""));
        Assert.Equal(10, PlayerPrefs.GetInt("Moneda", 0));
        Assert.Equal(1 + 2, Contar("Moneda"));
        Assert.True(Hasta(() => nivel.gameover.activeSelf));
        Assert.InRange(controlador.camarapros.m_Lens.OrthographicSize, 0.85f, 1);
        Assert.False(nivel.jugador.GetComponent<SpriteRenderer>().enabled || nivel.jugador.activeSelf);
        Assert.Equal("300", nivel.gameover.GetComponentInChildren<TMPro.TextMeshProUGUI>().text);
        Assert.Equal((1300, 0), (PlayerPrefs.GetInt("PuntajeTotal", 0), PlayerPrefs.GetInt("Puntaje", 0)));
        Assert.Equal(10, PlayerPrefs.GetInt("Moneda", 0));
    }

    [Theory]
    [InlineData(3, 2, 1)]
    [InlineData(0, 0, 0)]
    public void Con_pocas_monedas_suelta_una_y_sin_monedas_ninguna(int monedas, int quedan, int sueltas)
    {
        // With 3 coins one hit drops 1 and keeps 2, while with 0 nothing drops. The extra 1 in the
        // count is again the coin Nivel1 already has.
        PlayerPrefs.SetInt("Moneda", monedas);
        nivel.Jugar(1);
        nivel.jugador.SendMessage("AddDamage");
        nivel.Jugar(1);
        Assert.Equal(quedan, PlayerPrefs.GetInt("Moneda", 0));
        Assert.Equal(1 + sueltas, Contar("Moneda"));
    }
}
