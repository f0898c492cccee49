/*
 * Tests for the coin, shop and save-slot scripts, driven through the `Prueba` helpers and
 * `Nivel1`. Each test builds its objects, advances frames with `Jugar`, then checks `PlayerPrefs`
 * keys, button state and label text. Shop buttons come from `Boton`, which attaches the script
 * under test to a bare button with a text child. The tests read `PlayerPrefs` directly, so they
 * also pin down which key names each script writes, including the per-slot keys.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TiendaPruebas : Prueba
{
    /// <summary>
    /// Builds a `Button` with a child `TextMeshProUGUI`, which is the shape
    /// `GetComponentInChildren` expects. It then adds `T` and sets its `objetoComprar`. The field
    /// is set through `dynamic`, so a `T` without that member fails at run time rather than at
    /// compile time.
    /// </summary>
    static T Boton<T>(string objeto) where T : Component, new()
    {
        GameObject boton = new GameObject("Boton");
        boton.AddComponent<Button>();
        new GameObject("Texto").AddComponent<TextMeshProUGUI>().transform.SetParent(boton.transform);
        dynamic script = boton.AddComponent<T>();
        script.objetoComprar = objeto;
        return script;
    }

    [Fact]
    public void Tocar_una_moneda_suma_su_valor_y_la_quita()
    {
        Nivel1 nivel = new Nivel1();
        Input.Pulsar("Derecha");
        nivel.Jugar(20);
        Assert.Equal(1, PlayerPrefs.GetInt("Moneda", 0));
        // Collecting the coin removes every object named "Moneda" and leaves one particle object
        // and one sound object behind.
        Assert.Equal((0, 1, 1), (Contar("Moneda"), Contar("Particulas"), Contar("SonidoMoneda")));
        Assert.Equal("1", nivel.monedas.text);
        TextMeshProUGUI perfil = new GameObject("Perfil").AddComponent<TextMeshProUGUI>();
        // This profile label is bound to slot "2", so it should show the "Moneda2" value (9) and
        // not the current level's count.
        perfil.gameObject.AddComponent<monedaperfil>().slot = "2";
        PlayerPrefs.SetInt("Moneda2", 9);
        nivel.Jugar(1);
        // The level label still reads "1", so writing "Moneda2" does not leak into the active
        // count.
        Assert.Equal(("1", "9"), (nivel.monedas.text, perfil.text));
    }

    [Theory]
    [InlineData(0, 1)]
    [InlineData(5, 5)]
    public void Una_moneda_de_valor_cero_vale_uno(int valor, int suma)
    {
        // A coin with a `valor` of 0 still adds 1, while 5 adds 5.
        GameObject moneda = Nivel1.Caja("Moneda", 0, 0, 0.5f, 0.5f, true);
        cojer cojer = moneda.AddComponent<cojer>();
        (cojer.valor, cojer.particulas, cojer.cojida) = (valor, Nivel1.Prefab("Particulas"), Nivel1.Prefab("Sonido"));
        // One frame runs before the player exists, so the pickup happens only on the frame after
        // `Jugador` places it on the coin.
        Jugar(1);
        Jugador(0, 0);
        Jugar(1);
        Assert.Equal(suma, PlayerPrefs.GetInt("Moneda", 0));
    }

    [Fact]
    public void Tienda_se_abre_con_Interactuar_cerca()
    {
        GameObject jugador = Jugador(0, 0);
        Tienda tienda = Nivel1.Caja("Tienda", 0, 0, 2, 2, true).AddComponent<Tienda>();
        (tienda.tiendita, tienda.Space, tienda.player) = (Nivel1.Prefab("Tiendita"), Nivel1.Prefab("Espacio"), jugador);
        Jugar(2);
        // Being near the shop shows only the `Space` prompt. The `tiendita` panel stays hidden
        // until "Interactuar" is pressed.
        Assert.True(tienda.Space.activeSelf);
        Assert.False(tienda.tiendita.activeSelf);
        Input.Pulsar("Interactuar");
        Jugar(1);
        Assert.True(tienda.tiendita.activeSelf);
        // Opening the shop also deactivates the player object.
        Assert.False(jugador.activeSelf);
    }

    [Fact]
    public void Compral_compra_con_monedas_suficientes_y_si_faltan_no_cambia_nada()
    {
        Compral compral = Boton<Compral>("Gafas");
        compral.precio = 10;
        PlayerPrefs.SetInt("Moneda", 9);
        Jugar(1);
        compral.comprar();
        // With 9 coins against a price of 10, nothing changes: no coins spent, no "Gafas" flag,
        // and the button stays enabled with an empty label.
        Assert.Equal((9, "", true, ""), (PlayerPrefs.GetInt("Moneda", 0), PlayerPrefs.GetString("Gafas", ""), compral.GetComponent<Button>().interactable, compral.GetComponentInChildren<TextMeshProUGUI>().text));
        PlayerPrefs.SetInt("Moneda", 15);
        compral.comprar();
        // With 15 coins, 10 are spent (leaving 5), "Gafas" becomes "Comprado", and the button
        // locks with the label "Comprado".
        Assert.Equal((5, "Comprado", false, "Comprado"), (PlayerPrefs.GetInt("Moneda", 0), PlayerPrefs.GetString("Gafas", ""), compral.GetComponent<Button>().interactable, compral.GetComponentInChildren<TextMeshProUGUI>().text));
    }

    [Fact]
    public void Equipar_se_activa_tras_comprar_y_alterna()
    {
        Equipar equipar = Boton<Equipar>("Gafas");
        equipar.objetoEquipado = "GafasE";
        equipar.GetComponent<Button>().interactable = false;
        TextMeshProUGUI texto = equipar.GetComponentInChildren<TextMeshProUGUI>();
        Jugar(1);
        // The button stays non-interactable until the item's purchase key reads "Comprado". The
        // label starts at "Equipar".
        Assert.Equal((false, "Equipar"), (equipar.GetComponent<Button>().interactable, texto.text));
        PlayerPrefs.SetString("Gafas", "Comprado");
        Jugar(1);
        Assert.True(equipar.GetComponent<Button>().interactable);
        // Each call flips the int key named by `objetoEquipado` between 1 and 0 and swaps the
        // label to match.
        equipar.equipar();
        Assert.Equal((1, "Desequipar"), (PlayerPrefs.GetInt("GafasE", 0), texto.text));
        equipar.equipar();
        Assert.Equal((0, "Equipar"), (PlayerPrefs.GetInt("GafasE", 0), texto.text));
    }

    [Fact]
    public void Al_empezar_los_botones_muestran_lo_ya_comprado_y_equipado()
    {
        PlayerPrefs.SetString("Gafas", "Comprado");
        PlayerPrefs.SetInt("GafasE", 1);
        Compral compral = Boton<Compral>("Gafas");
        Equipar equipar = Boton<Equipar>("Gafas");
        equipar.objetoEquipado = "GafasE";
        // After one frame, both buttons restore their state from keys set before they existed.
        Jugar(1);
        Assert.Equal((false, "Comprado"), (compral.GetComponent<Button>().interactable, compral.GetComponentInChildren<TextMeshProUGUI>().text));
        Assert.Equal("Desequipar", equipar.GetComponentInChildren<TextMeshProUGUI>().text);
    }

    [Fact]
    public void Cada_ranura_guarda_lo_suyo_y_Eliminardatos_borra_todo()
    {
        cargarperfil uno = new GameObject("Ranura1").AddComponent<cargarperfil>();
        cargarperfil dos = new GameObject("Ranura2").AddComponent<cargarperfil>();
        (uno.slot, dos.slot) = ("1", "2");
        // Slot 1 is loaded first, so the coin and the purchase that follow are stored under keys
        // ending in "1".
        uno.cargarperrfil();
        Nivel1 nivel = new Nivel1();
        Compral compral = Boton<Compral>("Gafas");
        Input.Pulsar("Derecha");
        nivel.Jugar(20);
        compral.comprar();
        dos.cargarperrfil();
        nivel.Jugar(1);
        // Switching to slot 2 shows 0 coins and no "Gafas2" purchase.
        Assert.Equal(("0", ""), (nivel.monedas.text, PlayerPrefs.GetString("Gafas2", "")));
        uno.cargarperrfil();
        nivel.Jugar(1);
        // Returning to slot 1 brings back its coin and the "Gafas1" purchase.
        Assert.Equal(("1", "Comprado"), (nivel.monedas.text, PlayerPrefs.GetString("Gafas1", "")));
        new GameObject("Borrar").AddComponent<Eliminardatos>().eliminacion();
        nivel.Jugar(1);
        // `eliminacion` clears the coin count, the "Slot" key and the slot-1 purchase.
        Assert.Equal(("0", "", ""), (nivel.monedas.text, PlayerPrefs.GetString("Slot", ""), PlayerPrefs.GetString("Gafas1", "")));
    }
}
