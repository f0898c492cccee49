// Plain stand-in for the Unity engine's value types and static services (UnityEngine, UnityEngine.SceneManagement),
// written from the calls of the game's scripts: vectors, colours, time, input pressed by the host, PlayerPrefs in memory.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public float magnitude => Mathf.Sqrt(x * x + y * y);

        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 left => new Vector2(-1, 0);
        public static Vector2 right => new Vector2(1, 0);
        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 down => new Vector2(0, -1);

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        public override string ToString() => $"({x:F2}, {y:F2})";
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1, 1, 1);
        public static Color red => new Color(1, 0, 0);
        public static Color blue => new Color(0, 0, 1);

        public static Color Lerp(Color a, Color b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }

        public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int intVal) => new LayerMask { value = intVal };
    }

    public static class Mathf
    {
        public static float Sqrt(float f) => (float)Math.Sqrt(f);
    }

    public static class Random
    {
        static System.Random azar = new System.Random();

        public static void InitState(int seed)
        {
            azar = new System.Random(seed);
        }

        public static float Range(float minInclusive, float maxInclusive)
        {
            // The result here never reaches maxInclusive, because NextDouble stays below 1.
            // Unity's float Range can return the maximum.
            return minInclusive + (float)azar.NextDouble() * (maxInclusive - minInclusive);
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public enum KeyCode
    {
        E
    }

    public static class Input
    {
        static readonly Dictionary<string, int> pulsados = new Dictionary<string, int>();

        public static void Pulsar(string boton)
        {
            pulsados.TryAdd(boton, Time.frameCount + 1);
        }

        public static void Soltar(string boton)
        {
            pulsados.Remove(boton);
        }

        internal static void Limpiar()
        {
            pulsados.Clear();
        }

        /// <summary>
        /// A button name that was never pressed just reads as false here. Unity throws an
        /// ArgumentException for a button that is missing from its input settings.
        /// </summary>
        public static bool GetButton(string buttonName) => pulsados.ContainsKey(buttonName);

        public static bool GetButtonDown(string buttonName) => pulsados.TryGetValue(buttonName, out int cuadro) && cuadro == Time.frameCount;

        public static bool GetKeyDown(KeyCode key) => GetButtonDown(key.ToString());
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> valores = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue) => valores.TryGetValue(key, out object valor) && valor is int numero ? numero : defaultValue;

        public static void SetInt(string key, int value) => valores[key] = value;

        public static string GetString(string key, string defaultValue) => valores.TryGetValue(key, out object valor) && valor is string texto ? texto : defaultValue;

        public static void SetString(string key, string value) => valores[key] = value;

        public static void DeleteAll() => valores.Clear();
    }

    public static class Application
    {
        public static event Action quitting;

        /// <summary>
        /// Quit here only raises quitting, and the program keeps running. A Unity player closes
        /// after it.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene activa;

        /// <summary>
        /// The active name changes at once and no object is unloaded. Unity finishes a single-mode
        /// load in a later frame and destroys the old scene's objects.
        /// </summary>
        public static void LoadScene(string sceneName) => activa = new Scene { name = sceneName };

        public static Scene GetActiveScene() => activa;
    }
}
