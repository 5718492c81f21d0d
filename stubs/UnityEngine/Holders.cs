// Stand-in for the Unity engine (not the engine's code): nothing is drawn or heard. These hold
// what the game sets and what it last played, where a test can read it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        internal string played;
        internal Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void Play(string stateName) => played = stateName;
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var b) && b;
    }

    public class Animation : Behaviour
    {
        internal string played;

        public void Play(string animation) => played = animation;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool playOnAwake = true;
        internal AudioClip played;

        public void Play() => played = clip;
        public void PlayOneShot(AudioClip clip) => played = clip;
        public void Stop() => played = null;
    }

    public enum LightShadows { None, Soft }

    public class Light : Behaviour
    {
        public Color color = Color.white;
        public float intensity = 1f;
        public LightShadows shadows;
    }

    public static class RenderSettings
    {
        public static Color ambientSkyColor;
    }

    public class ParticleSystem : Component
    {
        internal bool playing;

        public void Play() => playing = true;
        public void Stop() => playing = false;
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Unlike Unity, which gives the first enabled Camera tagged MainCamera, this checks no
        /// enabled flag and tries only the first tagged object.
        /// </summary>
        public static Camera main => Engine.live().FirstOrDefault(o => o.tag == "MainCamera")?.GetComponent<Camera>();
    }

    public class Mesh : Object
    {
        public Vector3[] vertices;
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class Renderer : Component
    {
        /// <summary>
        /// Unity's bounds enclose the drawn mesh; these are only the transform's position and
        /// scale.
        /// </summary>
        public Bounds bounds => new Bounds(transform.position, transform.lossyScale);
    }

    public class Material : Object { }

    public class Sprite : Object { }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }
}

// Named in a using by the game's files and nothing more.
namespace UnityEngine.Analytics { }
namespace UnityEngine.Rendering { }
