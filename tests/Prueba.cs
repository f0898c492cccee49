/*
 * Shared base for the test classes: it resets the static scene before each test and offers helpers
 * for stepping frames, waiting, counting objects and building a player.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests run one at a time because Escena, Time, Input and PlayerPrefs are static and shared.
/// </summary>
public abstract class Prueba
{
    protected Prueba()
    {
        Escena.Limpiar();
        UnityEngine.Random.InitState(7);
    }

    protected static void Jugar(int cuadros)
    {
        for (int i = 0; i < cuadros; i++)
        {
            Escena.Paso(1 / 60f);
        }
    }

    protected static bool Hasta(Func<bool> condicion)
    {
        // Hasta gives up after 600 frames, 10 simulated seconds, and returns the condition's last
        // value.
        for (int i = 0; i < 600 && !condicion(); i++)
        {
            Escena.Paso(1 / 60f);
        }
        return condicion();
    }

    protected static int Contar(string nombre)
    {
        return UnityEngine.Object.FindObjectsOfType<Transform>().Count(transform => transform.gameObject.name == nombre);
    }

    protected static GameObject Jugador(float x, float y)
    {
        GameObject jugador = Nivel1.Caja("Jugador", x, y, 0.8f, 1, false);
        jugador.tag = "Player";
        jugador.AddComponent<Rigidbody2D>();
        return jugador;
    }
}
