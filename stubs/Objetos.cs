// Plain stand-in for the Unity engine (UnityEngine), written from the calls of the game's scripts:
// objects, components, parents and children, messages and coroutines. Not Unity itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destruido;

        public static implicit operator bool(Object objeto)
        {
            return objeto != null && !objeto.destruido;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            Dictionary<Object, Object> copias = new Dictionary<Object, Object>();
            GameObject copia = original.Clonar(copias);
            foreach (KeyValuePair<Object, Object> par in copias.Where(par => par.Key is Component))
            {
                // Only public instance fields are copied, with references into the copied tree
                // remapped to their copies; Unity also copies private serialized fields.
                foreach (FieldInfo campo in par.Key.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    object valor = campo.GetValue(par.Key);
                    campo.SetValue(par.Value, valor is Object objeto && copias.ContainsKey(objeto) ? copias[objeto] : valor);
                }
            }
            copia.transform.position = position;
            copia.transform.localRotation = rotation;
            // Unity keeps the original's active state, so an inactive prefab gives an inactive
            // clone; this stub always activates the copy.
            copia.SetActive(true);
            return copia;
        }

        public static void Destroy(Object obj, float t)
        {
            Escena.destrucciones.Add((obj, Time.time + t));
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Escena.Activos().SelectMany(objeto => objeto.componentes.OfType<T>()).ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        bool activo = true;
        internal readonly List<Component> componentes = new List<Component>();

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Escena.objetos.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf => activo;

        public bool activeInHierarchy => activo && !destruido && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Unity also calls OnEnable or OnDisable here; this stub only sets the flag.
        /// </summary>
        public void SetActive(bool value)
        {
            activo = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T componente = new T();
            componente.gameObject = this;
            componentes.Add(componente);
            return componente;
        }

        public T GetComponent<T>()
        {
            return componentes.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>()
        {
            T propio = GetComponent<T>();
            // The object's own component is returned even when the object is inactive, whereas
            // Unity by default searches only active objects, itself included.
            return propio != null ? propio : transform.hijos.Where(hijo => hijo.gameObject.activeInHierarchy)
                .Select(hijo => hijo.GetComponentInChildren<T>()).FirstOrDefault(encontrado => encontrado != null);
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        /// <summary>
        /// A name that no component has is silently ignored here, while Unity by default logs an
        /// error when a message has no receiver.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour comportamiento in componentes.OfType<MonoBehaviour>().ToList())
            {
                comportamiento.Llamar(methodName, value);
            }
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Escena.objetos.FirstOrDefault(objeto => objeto.activeInHierarchy && objeto.CompareTag(tag));
        }

        internal GameObject Clonar(Dictionary<Object, Object> copias)
        {
            GameObject copia = new GameObject(name) { tag = tag, layer = layer, activo = activo };
            copias[this] = copia;
            copias[transform] = copia.transform;
            foreach (Component componente in componentes.Skip(1))
            {
                Component nuevo = (Component)Activator.CreateInstance(componente.GetType());
                nuevo.gameObject = copia;
                copia.componentes.Add(nuevo);
                copias[componente] = nuevo;
            }
            foreach (Transform hijo in transform.hijos)
            {
                hijo.gameObject.Clonar(copias).transform.SetParent(copia.transform, false);
            }
            return copia;
        }

        internal void Destruir()
        {
            destruido = true;
            Escena.objetos.Remove(this);
            transform.hijos.ToList().ForEach(hijo => hijo.gameObject.Destruir());
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }

        public bool CompareTag(string tag)
        {
            return gameObject.CompareTag(tag);
        }

        public void SendMessageUpwards(string methodName)
        {
            for (Transform actual = transform; actual != null; actual = actual.parent)
            {
                actual.gameObject.SendMessage(methodName);
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion localRotation = Quaternion.identity;
        internal readonly List<Transform> hijos = new List<Transform>();

        public Transform parent { get; private set; }

        public Vector3 position
        {
            get
            {
                // Rotation is ignored and only the direct parent's scale is applied, whereas Unity
                // composes every ancestor's rotation and scale.
                return parent == null ? localPosition : parent.position + new Vector3(localPosition.x * parent.localScale.x, localPosition.y * parent.localScale.y, localPosition.z);
            }
            set
            {
                Vector3 relativa = parent == null ? value : value - parent.position;
                localPosition = parent == null ? value : new Vector3(relativa.x / parent.localScale.x, relativa.y / parent.localScale.y, relativa.z);
            }
        }

        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            Vector3 mundo = position;
            parent?.hijos.Remove(this);
            parent = p;
            p?.hijos.Add(this);
            if (worldPositionStays)
            {
                position = mundo;
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool iniciado;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine corrutina = new Coroutine(this, routine);
            Escena.corrutinas.Add(corrutina);
            corrutina.Avanzar();
            return corrutina;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)Llamar(methodName));
        }

        internal object Llamar(string metodo, object valor = null)
        {
            MethodInfo info = GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            object[] argumentos = info?.GetParameters().Length == 1 ? new[] { valor } : null;
            return info?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, argumentos, null);
        }
    }

    public sealed class Coroutine
    {
        internal readonly MonoBehaviour dueño;
        readonly IEnumerator rutina;
        internal int cuadro;
        internal float reanudar;
        internal bool terminada;

        internal Coroutine(MonoBehaviour dueño, IEnumerator rutina)
        {
            this.dueño = dueño;
            this.rutina = rutina;
        }

        internal void Avanzar()
        {
            terminada = !rutina.MoveNext();
            cuadro = Time.frameCount;
            reanudar = Time.time + (rutina.Current is WaitForSeconds espera ? espera.segundos : 0);
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float segundos;

        public WaitForSeconds(float seconds)
        {
            segundos = seconds;
        }
    }
}
