// Stand-in for Unity's assets, UI, animation and particles: they keep their values only (no rendering, no playback); not Unity's code.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }
    public class Texture : Object { }
    public class AnimationClip : Object { }

    public class Material : Object
    {
        Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        public void SetTexture(string propertyName, Texture value) { textures[propertyName] = value; }
        public Texture GetTexture(string propertyName) { return textures.TryGetValue(propertyName, out Texture t) ? t : null; }
    }

    public class Renderer : Component
    {
        /// <summary>
        /// A plain field, so element writes stick; Unity's materials getter returns a copy.
        /// </summary>
        public Material[] materials = new Material[0];
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    public class Animation : Behaviour
    {
        public bool isPlaying;
        public void Play() { isPlaying = true; }
    }

    public class AnimatorControllerParameter
    {
        public string name;
    }

    // Keeps the parameters the scripts set; the host's clips (animation events) are sent by SendMessage.
    public class Animator : Behaviour
    {
        public AnimatorControllerParameter[] parameters = new AnimatorControllerParameter[0];
        internal Dictionary<string, object> values = new Dictionary<string, object>();

        /// <summary>
        /// Stays true here; Unity resets a trigger once a transition uses it.
        /// </summary>
        public void SetTrigger(string name) { values[name] = true; }
        public void SetBool(string name, bool value) { values[name] = value; }
        public void SetFloat(string name, float value) { values[name] = value; }
        public void SetInteger(string name, int value) { values[name] = value; }
        public bool GetBool(string name) { return values.TryGetValue(name, out object v) && v is bool b && b; }
        public float GetFloat(string name) { return values.TryGetValue(name, out object v) && v is float f ? f : 0; }
        public int GetInteger(string name) { return values.TryGetValue(name, out object v) && v is int i ? i : 0; }
        /// <summary>
        /// Always false here, unlike Unity, which reports a running transition.
        /// </summary>
        public bool IsInTransition(int layerIndex) { return false; }
    }

    public class ParticleSystem : Component
    {
        internal bool emitting = true;
        public EmissionModule emission { get { return new EmissionModule { system = this }; } }

        public struct EmissionModule
        {
            internal ParticleSystem system;
            public bool enabled { get { return system.emitting; } set { system.emitting = value; } }
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class RawImage : Graphic { }

    public class Slider : Behaviour
    {
        public float value;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        public static EventSystem current = new EventSystem();
        /// <summary>
        /// Always false here; Unity reports whether the pointer is over a UI object.
        /// </summary>
        public bool IsPointerOverGameObject() { return false; }
        public bool IsPointerOverGameObject(int pointerId) { return false; }
    }
}
