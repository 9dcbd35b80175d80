// Stand-in for the Unity engine (not Unity's code): physics, animation, audio, UI and event system
// parts, holding the state that the scripts in src/ set and read. Art and sound are names only.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class AudioClip : Object { }

    // No gravity and no collision solving: contacts come from the host.
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        internal Vector2 force;

        // Applied at the next physics step as velocity += force x step (mass 1).
        public void AddForce(Vector2 force)
        {
            this.force = new Vector2(this.force.x + force.x, this.force.y + force.y);
        }
    }

    public class BoxCollider2D : Component { }

    public class Collision2D
    {
        public GameObject gameObject { get; }
        internal Collision2D(GameObject other) { gameObject = other; }
    }

    // A clip counts as playing for 1 s of game time.
    public class Animation : Component
    {
        internal string clip;
        double started;

        public void Play(string animation)
        {
            clip = animation;
            started = Engine.time;
        }

        public void Stop() => clip = null;

        public bool IsPlaying(string name) => clip != null && clip == name && Engine.time - started < 1;
    }

    public class Animator : Component
    {
        internal Dictionary<string, bool> bools;
        public void SetBool(string name, bool value) => (bools ??= new Dictionary<string, bool>())[name] = value;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        float fill = 1;
        public Sprite sprite;
        public float fillAmount { get => fill; set => fill = System.Math.Clamp(value, 0, 1); }
    }

    public class Slider : Component
    {
        public float value;
    }

    public class Button : Component
    {
        public Image image => GetComponent<Image>();
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();
        // Set by the host on a click.
        public GameObject currentSelectedGameObject { get; internal set; }
    }
}
