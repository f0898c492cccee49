// Plain stand-in for the Unity engine's player loop and 2D physics, written from the calls of the game's
// scripts: the host plays frames with Escena.Paso, and physics runs in fixed steps of 1/60 s.
// Bodies move by their velocity (no gravity, no collisions); box colliders give trigger messages and raycast hits.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Escena
    {
        internal static readonly List<GameObject> objetos = new List<GameObject>();
        internal static readonly List<Coroutine> corrutinas = new List<Coroutine>();
        internal static readonly List<(Object objeto, float cuando)> destrucciones = new List<(Object, float)>();
        static HashSet<(BoxCollider2D, BoxCollider2D)> contactos = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        const float pasoFijo = 1 / 60f;
        static float fisica;

        public static void Paso(float segundos)
        {
            Time.frameCount++;
            Time.deltaTime = segundos;
            Time.time += segundos;
            // Only Start and Update are sent to scripts here. Unity also sends Awake, OnEnable,
            // FixedUpdate and LateUpdate, and none of those runs in this stub.
            List<MonoBehaviour> comportamientos = Activos().SelectMany(objeto => objeto.componentes.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour comportamiento in comportamientos.Where(comportamiento => comportamiento.enabled && !comportamiento.iniciado))
            {
                comportamiento.iniciado = true;
                comportamiento.Llamar("Start");
            }
            for (fisica += segundos; fisica >= pasoFijo; fisica -= pasoFijo)
            {
                foreach (Rigidbody2D cuerpo in Activos().SelectMany(objeto => objeto.componentes.OfType<Rigidbody2D>()))
                {
                    cuerpo.transform.position = cuerpo.transform.position + (Vector3)(cuerpo.velocity * pasoFijo);
                }
                Contactos();
            }
            foreach (MonoBehaviour comportamiento in comportamientos.Where(comportamiento => comportamiento.iniciado))
            {
                if (comportamiento.enabled && comportamiento.gameObject.activeInHierarchy)
                {
                    comportamiento.Llamar("Update");
                }
            }
            foreach (Coroutine corrutina in corrutinas.ToList())
            {
                corrutina.terminada |= !corrutina.dueño.gameObject.activeInHierarchy;
                if (!corrutina.terminada && Time.frameCount > corrutina.cuadro && Time.time >= corrutina.reanudar)
                {
                    corrutina.Avanzar();
                }
            }
            corrutinas.RemoveAll(corrutina => corrutina.terminada);
            foreach ((Object objeto, float cuando) in destrucciones.Where(destruccion => destruccion.cuando <= Time.time).ToList())
            {
                destrucciones.Remove((objeto, cuando));
                ((GameObject)objeto).Destruir();
            }
        }

        public static void Limpiar()
        {
            objetos.Clear();
            corrutinas.Clear();
            destrucciones.Clear();
            contactos.Clear();
            PlayerPrefs.DeleteAll();
            Input.Limpiar();
            Time.time = 0;
            Time.frameCount = 0;
            fisica = 0;
        }

        internal static List<GameObject> Activos()
        {
            return objetos.Where(objeto => objeto.activeInHierarchy).ToList();
        }

        internal static List<BoxCollider2D> Cajas()
        {
            return Activos().SelectMany(objeto => objeto.componentes.OfType<BoxCollider2D>()).Where(caja => caja.enabled).ToList();
        }

        static void Contactos()
        {
            List<BoxCollider2D> cajas = Cajas();
            HashSet<(BoxCollider2D, BoxCollider2D)> nuevos = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < cajas.Count; i++)
            {
                for (int j = i + 1; j < cajas.Count; j++)
                {
                    // A pair gets trigger messages here as soon as one of its boxes is a trigger.
                    // Unity also needs a Rigidbody2D on at least one of the two objects.
                    if ((cajas[i].isTrigger || cajas[j].isTrigger) && cajas[i].Toca(cajas[j]))
                    {
                        nuevos.Add((cajas[i], cajas[j]));
                    }
                }
            }
            foreach ((BoxCollider2D a, BoxCollider2D b) in nuevos)
            {
                Avisar(a, b, contactos.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
            }
            foreach ((BoxCollider2D a, BoxCollider2D b) in contactos.Except(nuevos))
            {
                Avisar(a, b, "OnTriggerExit2D");
            }
            contactos = nuevos;
        }

        static void Avisar(BoxCollider2D a, BoxCollider2D b, string mensaje)
        {
            if (a.gameObject)
            {
                a.gameObject.SendMessage(mensaje, b);
            }
            if (b.gameObject)
            {
                b.gameObject.SendMessage(mensaje, a);
            }
        }
    }

    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            RaycastHit2D encontrado = default;
            float largo = Mathf.Sqrt(direction.x * direction.x + direction.y * direction.y);
            foreach (BoxCollider2D caja in Escena.Cajas().Where(caja => (layerMask & (1 << caja.gameObject.layer)) != 0))
            {
                float desde = 0;
                float hasta = distance;
                Eje(origin.x, direction.x / largo, caja.centro.x, caja.size.x / 2, ref desde, ref hasta);
                Eje(origin.y, direction.y / largo, caja.centro.y, caja.size.y / 2, ref desde, ref hasta);
                if (desde <= hasta && (!encontrado || desde < encontrado.distance))
                {
                    encontrado = new RaycastHit2D { collider = caja, distance = desde };
                }
            }
            return encontrado;
        }

        static void Eje(float origen, float paso, float centro, float medio, ref float desde, ref float hasta)
        {
            float t1 = (centro - medio - origen) / paso;
            float t2 = (centro + medio - origen) / paso;
            if (!float.IsNaN(t1) && !float.IsNaN(t2))
            {
                desde = System.Math.Max(desde, System.Math.Min(t1, t2));
                hasta = System.Math.Min(hasta, System.Math.Max(t1, t2));
            }
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public float distance;

        public static implicit operator bool(RaycastHit2D hit)
        {
            return hit.collider != null;
        }
    }
}
