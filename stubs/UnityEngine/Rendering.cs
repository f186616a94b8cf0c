// Stand-in for Unity's visuals: Shader, Material, renderers, Texture2D, Sprite, TextMesh, Camera,
// Animation, ParticleSystem.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        /// <summary>
        /// Any name yields a new shader here, whereas Unity's Shader.Find returns null when no
        /// shader of that name is found.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        public Material(Shader shader) { name = shader?.name ?? ""; }
        public Material(Material source) { name = source.name; props = new Dictionary<string, object>(source.props); }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Color GetColor(string name) => props.TryGetValue(name, out var v) ? (Color)v : default;
        public void SetColor(string name, Color value) => props[name] = value;
        public float GetFloat(string name) => props.TryGetValue(name, out var v) ? (float)v : 0;
        public void SetFloat(string name, float value) => props[name] = value;
    }

    public class Renderer : Component
    {
        Material own;
        public bool enabled = true;
        public Material sharedMaterial { get; set; }
        // Each renderer gets its own copy on first use, as in Unity.
        public Material material => own ??= sharedMaterial = new Material(sharedMaterial ?? new Material((Shader)null));
        internal override void Cloned() { own = null; }
    }

    public class MeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer { }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height) { }
    }

    public class Sprite : Object
    {
        /// <summary>
        /// The texture, rect and pivot are ignored, so the sprite holds none of them, unlike
        /// Unity's, which keeps them.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite();
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Camera : Behaviour { }

    public class AnimationClip : Object
    {
        public float length { get; set; }
    }

    // Clips are registered with AddClip; Play runs one for its length in game time.
    public class Animation : Behaviour
    {
        Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
        AnimationClip playing;
        double end;
        public void AddClip(AnimationClip clip, string newName) => clips[newName] = clip;
        public bool Play(string animation)
        {
            if (!clips.TryGetValue(animation, out var c)) return false;
            playing = c;
            end = Time.t + c.length;
            return true;
        }
        public bool isPlaying => playing != null && Time.t < end;
        internal override void Cloned() { base.Cloned(); playing = null; clips = new Dictionary<string, AnimationClip>(clips); }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public Color startColor { get; set; } = Color.white;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        internal override void Cloned() { isPlaying = false; }
    }
}
