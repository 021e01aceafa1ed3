// Stand-in for Unity's built-in components and assets (Collider2D, Renderer, SpriteRenderer,
// Sprite, TrailRenderer, ParticleSystem, AudioClip, AudioSource, Animator) and UnityEngine.UI's
// Text and Image. Nothing is drawn, simulated or heard: each keeps only the state its callers read.
namespace UnityEngine
{
    public sealed class Collider2D : Behaviour { }

    /// <summary>Bounds are centred on the object, of the size the scene sets.</summary>
    public class Renderer : Component
    {
        public bool enabled = true;
        public Vector3 size;
        public Bounds bounds { get { return new Bounds(transform.position, size); } }
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public sealed class TrailRenderer : Renderer
    {
        public float time;
    }

    /// <summary>A name only: there is no art.</summary>
    public sealed class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    /// <summary>Counts the particles it was asked to emit; there is no simulation.</summary>
    public sealed class ParticleSystem : Component
    {
        public int emitted;
        public void Emit(int count) { emitted += count; }
        public void Play() { }
        public void Stop() { }
        public void Clear() { }
    }

    /// <summary>A name and a length only: there is no sound.</summary>
    public sealed class AudioClip : Object
    {
        public float length;
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    /// <summary>Plays for its clip's length; a source on an inactive object does not play.</summary>
    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        float startedAt = float.NaN;

        public bool isPlaying
        {
            get { return clip != null && gameObject.activeInHierarchy && Time.time < startedAt + clip.length; }
        }

        public void Play()
        {
            if (gameObject.activeInHierarchy) startedAt = Time.time;
        }

        public void Stop() { startedAt = float.NaN; }
    }

    public struct AnimatorStateInfo
    {
        public int fullPathHash;
        public float length;
    }

    /// <summary>There are no animation assets: parameters are taken and no state is ever next.</summary>
    public sealed class Animator : Behaviour
    {
        public void SetTrigger(string name) { }
        public void SetTrigger(int id) { }
        public void SetBool(string name, bool value) { }
        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }

        public static int StringToHash(string name)
        {
            uint hash = 2166136261;
            foreach (char c in name) hash = (hash ^ c) * 16777619;
            return (int)hash;
        }
    }
}

namespace UnityEngine.UI
{
    public sealed class Text : Behaviour
    {
        public string text = string.Empty;
    }

    public sealed class Image : Behaviour
    {
        public Sprite sprite;
    }
}
