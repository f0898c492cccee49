/*
 * Tests for trap and physics scripts. Each test builds colliders with `Nivel1.Caja`, advances
 * frames with `Jugar` or steps physics with `Escena.Paso`, and checks the resulting `Rigidbody2D`
 * velocities and positions. Layer masks are built from layer numbers with `1 << layer`.
 */
using UnityEngine;
using Xunit;

public class TrampasPruebas : Prueba
{
    /// <summary>
    /// Layer number given to the player so `Destripador` can detect it through its mask.
    /// </summary>
    const int Personaje = 10;

    /// <summary>
    /// Places the trap at (0, `y`) with a floor at y = -1 and a ceiling at `y + 2`, both on the
    /// `Nivel1.Suelo` layer. The trap's `Rigidbody2D` is added last and returned.
    /// </summary>
    static Rigidbody2D Trampa<T>(float y) where T : Component, new()
    {
        GameObject trampa = Nivel1.Caja(typeof(T).Name, 0, y, 1, 1, false);
        trampa.AddComponent<T>();
        Nivel1.Caja("Piso", 0, -1, 10, 1, false).layer = Nivel1.Suelo;
        Nivel1.Caja("Techo", 0, y + 2, 10, 1, false).layer = Nivel1.Suelo;
        return trampa.AddComponent<Rigidbody2D>();
    }

    [Fact]
    public void Destripador_cae_si_el_jugador_esta_debajo_y_sube_tras_el_suelo()
    {
        Rigidbody2D cuerpo = Trampa<Destripador>(5);
        Destripador destripador = cuerpo.GetComponent<Destripador>();
        (destripador.Personaje, destripador.Ground) = (1 << Personaje, 1 << Nivel1.Suelo);
        GameObject jugador = Jugador(3, 0);
        jugador.layer = Personaje;
        Jugar(2);
        // With the player 3 units to the side, the trap stays still.
        Assert.Equal(0, cuerpo.velocity.y);
        jugador.transform.position = new Vector2(0, 0);
        Jugar(2);
        // Once the player is directly below, the trap falls at -2.3.
        Assert.Equal(-2.3f, cuerpo.velocity.y, 0.001f);
        Assert.True(Hasta(() => cuerpo.velocity.y > 0));
        Assert.Equal(2, cuerpo.velocity.y);
        // After hitting the floor it rises at 2 from near y = 0. It then stops back around its
        // starting height of 5.
        Assert.InRange(cuerpo.transform.position.y, -0.5f, 0.1f);
        Assert.True(Hasta(() => cuerpo.velocity.y == 0));
        Assert.InRange(cuerpo.transform.position.y, 4.9f, 5.1f);
    }

    [Fact]
    public void Aplatador_cae_a_los_tres_segundos()
    {
        Rigidbody2D cuerpo = Trampa<Aplatador>(3);
        cuerpo.GetComponent<Aplatador>().Ground = 1 << Nivel1.Suelo;
        Jugar(175);
        // No fall after 175 frames, but a fall by 185. The two checks bracket the moment the fall
        // starts, and the trap later rises at 2.
        Assert.Equal(0, cuerpo.velocity.y);
        Jugar(10);
        Assert.True(cuerpo.velocity.y < 0);
        Assert.True(Hasta(() => cuerpo.velocity.y == 2));
    }

    [Fact]
    public void Bolas_invierte_su_motor_pasado_031()
    {
        GameObject bola = new GameObject("Bola");
        HingeJoint2D bisagra = bola.AddComponent<HingeJoint2D>();
        bola.AddComponent<Bolas>();
        bola.transform.localRotation = new Quaternion(0, 0, -0.32f, 0.95f);
        Escena.Paso(1 / 60f);
        // A rotation z of -0.32 gives motor speed -33.
        Assert.Equal(-33, bisagra.motor.motorSpeed);
        bola.transform.localRotation = new Quaternion(0, 0, 0.3f, 0.95f);
        Escena.Paso(1 / 60f);
        // A rotation z of 0.3 keeps -33, while 0.32 flips it to 33.
        Assert.Equal(-33, bisagra.motor.motorSpeed);
        bola.transform.localRotation = new Quaternion(0, 0, 0.32f, 0.95f);
        Escena.Paso(1 / 60f);
        Assert.Equal(33, bisagra.motor.motorSpeed);
    }

    [Fact]
    public void BOINGGGG_lanza_al_jugador_hacia_arriba()
    {
        GameObject trampolin = Nivel1.Caja("Trampolin", 0, 0, 1, 1, true);
        trampolin.AddComponent<BOINGGGG>().impulso = 20;
        GameObject jugador = Jugador(0, 0.5f);
        jugador.GetComponent<Rigidbody2D>().velocity = new Vector2(3, -1);
        Jugar(2);
        // The player's velocity is replaced outright by (0, `impulso`), so the incoming (3, -1) is
        // discarded.
        Assert.Equal(new Vector2(0, 20), jugador.GetComponent<Rigidbody2D>().velocity);
    }

    [Fact]
    public void empujarmoneda_saca_la_moneda_de_las_puas()
    {
        GameObject moneda = Nivel1.Caja("Moneda", 0, 0, 0.5f, 0.5f, true);
        Rigidbody2D cuerpo = moneda.AddComponent<Rigidbody2D>();
        moneda.AddComponent<empujarmoneda>();
        // Only the object tagged "Púas" matters here. "Roca" overlaps too but has no tag.
        Nivel1.Caja("Puas", 0, 0, 1, 1, false).tag = "Púas";
        Nivel1.Caja("Roca", 0, 0, 1, 1, false);
        Jugar(2);
        Assert.Equal(1, cuerpo.velocity.x);
        cuerpo.velocity = new Vector2(3, 0);
        Escena.Paso(1 / 60f);
        // When touching the spikes the coin's x velocity becomes 1. After it is set to 3, one
        // physics step brings it to 2.
        Assert.Equal(2, cuerpo.velocity.x);
    }
}
