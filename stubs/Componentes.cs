// Plain stand-in for the Unity engine's components that the game's scripts use (UnityEngine), written from
// their calls: bodies, colliders, joints, sounds, sprites and animators keep their state; nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode2D
    {
        Force,
        Impulse
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            // Velocity changes at once here, while Unity applies the force during its next physics
            // step.
            velocity = velocity + force * ((mode == ForceMode2D.Impulse ? 1 : Time.deltaTime) / mass);
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal Vector2 centro => (Vector2)transform.position + offset;

        internal bool Toca(BoxCollider2D otra)
        {
            return System.Math.Abs(centro.x - otra.centro.x) < (size.x + otra.size.x) / 2 && System.Math.Abs(centro.y - otra.centro.y) < (size.y + otra.size.y) / 2;
        }
    }

    public struct JointMotor2D
    {
        public float motorSpeed;
    }

    public class HingeJoint2D : Behaviour
    {
        public JointMotor2D motor;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Behaviour
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parametros = new Dictionary<string, object>();
        public string etiquetaEstado = "";

        public void SetBool(string name, bool value)
        {
            parametros[name] = value;
        }

        public bool GetBool(string name)
        {
            return parametros.TryGetValue(name, out object valor) && valor is true;
        }

        public void SetFloat(string name, float value)
        {
            parametros[name] = value;
        }

        public float GetFloat(string name)
        {
            return parametros.TryGetValue(name, out object valor) && valor is float numero ? numero : 0;
        }

        public void SetTrigger(string name)
        {
            // Unity clears a trigger once a transition consumes it; this stub keeps it true until
            // ResetTrigger is called.
            parametros[name] = true;
        }

        public void ResetTrigger(string name)
        {
            parametros[name] = false;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            // The layer index is ignored; only etiquetaEstado is reported.
            return new AnimatorStateInfo(etiquetaEstado);
        }
    }

    public struct AnimatorStateInfo
    {
        readonly string etiqueta;

        internal AnimatorStateInfo(string etiqueta)
        {
            this.etiqueta = etiqueta;
        }

        public bool IsTag(string tag)
        {
            return etiqueta == tag;
        }
    }
}
