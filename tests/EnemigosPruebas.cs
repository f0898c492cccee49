/*
 * Checks the five enemy scripts inside the simulated scene. Each test builds a player, a
 * switched-off sword box carrying DañarEnemigo and one enemy whose script type comes from the test
 * data. It then steps frames and checks lives, drops, score and movement. Enemigo fills the fields
 * the scripts share through a dynamic reference, and Golpear toggles the sword so that every hit
 * arrives as a fresh trigger entry.
 */
using System;
using UnityEngine;
using Xunit;

public class EnemigosPruebas : Prueba
{
    readonly GameObject espada;
    readonly GameObject jugador;

    public EnemigosPruebas()
    {
        espada = Nivel1.Caja("Espada", 0, 0, 0.8f, 0.6f, true);
        espada.AddComponent<DañarEnemigo>();
        espada.SetActive(false);
        jugador = Jugador(100, 0);
    }

    GameObject Enemigo(Type tipo, float x)
    {
        GameObject enemigo = Nivel1.Caja(tipo.Name, x, 0, 0.8f, 0.8f, false);
        enemigo.tag = "Enemigo";
        enemigo.AddComponent<Rigidbody2D>();
        enemigo.AddComponent<SpriteRenderer>();
        enemigo.AddComponent<Animator>();
        enemigo.AddComponent<AudioSource>();
        // AddComponent is generic, so a script type known only at run time needs reflection. The
        // result is held as dynamic so that person, explotar, explotarEspecial and monedas are set
        // by name on whichever script it is.
        dynamic script = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(tipo).Invoke(enemigo, null);
        script.person = jugador.transform;
        script.explotar = Nivel1.Prefab("Explosion");
        script.explotarEspecial = Nivel1.Prefab("Especial");
        GameObject moneda = Nivel1.Prefab("Moneda");
        moneda.AddComponent<Rigidbody2D>();
        script.monedas = moneda;
        // Only some types need extra fields: Enemigodetectorcontrol its three coin values,
        // MurcielagoControl its golpie object, and SapoNorm and Sapodemon a life count of 3.
        switch (script)
        {
            case Enemigodetectorcontrol detector:
                (detector.moneda1, detector.moneda2, detector.moneda3) = (1, 2, 3);
                break;
            case MurcielagoControl murcielago:
                murcielago.golpie = new GameObject("Golpe");
                break;
            case SapoNorm or Sapodemon:
                script.Enemylife = 3;
                break;
        }
        return enemigo;
    }

    void Golpear(GameObject enemigo)
    {
        // Switching the sword off drops it from Escena.Cajas, so this frame's single fixed step
        // ends any earlier contact. Without it, a repeated hit would be sent as OnTriggerStay2D
        // rather than OnTriggerEnter2D.
        espada.SetActive(false);
        Escena.Paso(1 / 60f);
        enemigo.transform.position = espada.transform.position;
        espada.SetActive(true);
        Escena.Paso(1 / 60f);
    }

    [Theory]
    [InlineData(typeof(Enemigodetectorcontrol), 120, 1, 3)]
    [InlineData(typeof(MurcielagoControl), 200, 5, 7)]
    [InlineData(typeof(Sapice), 150, 2, 5)]
    [InlineData(typeof(SapoNorm), 50, 0, 1)]
    [InlineData(typeof(Sapodemon), 80, 0, 2)]
    public void La_espada_quita_una_vida_por_golpe_y_al_final_destruye(Type tipo, int puntaje, int minimo, int maximo)
    {
        // Two hits leave the enemy alive and the score at 0. The third hit destroys it within 100
        // frames, leaving one Explosion, no Especial, a coin count in the row's range and the
        // row's score. For SapoNorm that is 50 points and 0 or 1 coins.
        GameObject enemigo = Enemigo(tipo, 5);
        Golpear(enemigo);
        Golpear(enemigo);
        Assert.True(enemigo);
        Assert.Equal(0, PlayerPrefs.GetInt("Puntaje", 0));
        Golpear(enemigo);
        Jugar(100);
        Assert.False(enemigo);
        Assert.Equal((1, 0), (Contar("Explosion"), Contar("Especial")));
        Assert.InRange(Contar("Moneda"), minimo, maximo);
        Assert.Equal(puntaje, PlayerPrefs.GetInt("Puntaje", 0));
    }

    [Theory]
    [InlineData(typeof(Enemigodetectorcontrol))]
    [InlineData(typeof(MurcielagoControl))]
    [InlineData(typeof(Sapice))]
    [InlineData(typeof(SapoNorm))]
    [InlineData(typeof(Sapodemon))]
    public void Con_EspadaE_quita_dos_vidas_y_explota_al_momento(Type tipo)
    {
        // With EspadaE saved as 1, two hits are enough and the enemy is gone with no extra frames.
        // Especial appears in place of Explosion.
        PlayerPrefs.SetInt("EspadaE", 1);
        GameObject enemigo = Enemigo(tipo, 5);
        Golpear(enemigo);
        Assert.True(enemigo);
        Golpear(enemigo);
        Assert.False(enemigo);
        Assert.Equal((0, 1), (Contar("Explosion"), Contar("Especial")));
    }

    [Fact]
    public void Enemigodetectorcontrol_persigue_al_detector_que_ve_y_ataca_de_cerca()
    {
        GameObject enemigo = Enemigo(typeof(Enemigodetectorcontrol), 0);
        // The mask holds only the bit for Nivel1.Detector, which matches the layer given to the
        // detector box below.
        enemigo.GetComponent<Enemigodetectorcontrol>().EnemyDetector = 1 << Nivel1.Detector;
        GameObject detector = Nivel1.Caja("Detector", 5, 0, 0.8f, 1, false);
        detector.layer = Nivel1.Detector;
        Escena.Paso(1 / 60f);
        Assert.Equal(4, enemigo.GetComponent<Rigidbody2D>().velocity.x);
        Assert.True(enemigo.GetComponent<Animator>().GetBool("Persiguiendo"));
        // Moving the detector behind the enemy turns both the speed and the x scale negative. At 1
        // unit away the enemy stops and attacks instead.
        detector.transform.position = new Vector2(-5, 0);
        Escena.Paso(1 / 60f);
        Assert.Equal((-4f, -1f), (enemigo.GetComponent<Rigidbody2D>().velocity.x, enemigo.transform.localScale.x));
        Assert.False(enemigo.GetComponent<Animator>().GetBool("Ataque"));
        detector.transform.position = new Vector2(-1, 0);
        Escena.Paso(1 / 60f);
        Assert.Equal(0, enemigo.GetComponent<Rigidbody2D>().velocity.x);
        Assert.True(enemigo.GetComponent<Animator>().GetBool("Ataque"));
    }

    [Fact]
    public void MurcielagoControl_vuela_hacia_el_jugador_y_muerto_cae_al_suelo()
    {
        GameObject murcielago = Enemigo(typeof(MurcielagoControl), 0);
        murcielago.GetComponent<BoxCollider2D>().isTrigger = true;
        murcielago.GetComponent<BoxCollider2D>().size = new Vector2(8, 8);
        murcielago.GetComponent<MurcielagoControl>().Ground = 1 << Nivel1.Suelo;
        Nivel1.Caja("Piso", 0, -3, 10, 1, false).layer = Nivel1.Suelo;
        jugador.transform.position = new Vector2(-3, 1);
        Jugar(2);
        // The expected velocity (-3, 1) equals the player's position measured from the bat's start
        // at the origin. The x scale of -1 shows the bat facing left.
        Assert.Equal(new Vector2(-3, 1), murcielago.GetComponent<Rigidbody2D>().velocity);
        Assert.Equal(-1, murcielago.transform.localScale.x);
        // After three direct AddDamage messages, the next frame shows a fall at 3 units per
        // second. Once Ploof is set, the bat has stopped.
        for (int i = 0; i < 3; i++)
        {
            murcielago.SendMessage("AddDamage");
        }
        Escena.Paso(1 / 60f);
        Assert.Equal(Vector2.down * 3, murcielago.GetComponent<Rigidbody2D>().velocity);
        Assert.True(Hasta(() => murcielago.GetComponent<Animator>().GetBool("Ploof")));
        Assert.Equal(Vector2.zero, murcielago.GetComponent<Rigidbody2D>().velocity);
    }

    [Fact]
    public void Un_sapo_camina_a_su_velocidad_y_se_vuelve_en_la_pared()
    {
        GameObject sapo = Enemigo(typeof(SapoNorm), 0);
        SapoNorm sapoNorm = sapo.GetComponent<SapoNorm>();
        sapoNorm.speed = 2;
        sapoNorm.groundLayer = 1 << Nivel1.Suelo;
        Nivel1.Caja("Pared", 2, 0, 1, 3, false).layer = Nivel1.Suelo;
        Escena.Paso(1 / 60f);
        Assert.Equal(2, sapo.GetComponent<Rigidbody2D>().velocity.x);
        // Hasta steps until the script reverses its speed at the wall. One frame later the walk is
        // -2 and the sapo sits near x = 1.
        Assert.True(Hasta(() => sapoNorm.speed < 0));
        Escena.Paso(1 / 60f);
        Assert.Equal(-2, sapo.GetComponent<Rigidbody2D>().velocity.x);
        Assert.InRange(sapo.transform.position.x, 0.9f, 1.1f);
    }
}
