// Stand-in for the Unity engine's built-in components and assets: no rendering, physics or audio,
// only the state that src/ sets and reads. Unity can't run here.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public class AudioClip : Object { }

    public class Texture2D : Object { }

    public class AudioSource : Behaviour
    {
        public float pitch { get; set; } = 1f;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        /// <summary>
        /// Silent here: nothing is played, unlike Unity.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { }
    }

    public class Material
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
        public Vector2 GetTextureOffset(string name) => offsets.GetValueOrDefault(name);
    }

    public class Renderer : Behaviour
    {
        public Material material { get; } = new Material();
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public bool isKinematic { get; set; }
    }

    public class Collider : Behaviour { }

    public class BoxCollider : Collider { }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public class AnimationClip : Object { }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
        string playing;

        public void AddClip(AnimationClip clip, string newName) => clips[newName] = clip;
        public AnimationClip GetClip(string name) => clips.GetValueOrDefault(name);
        /// <summary>
        /// A played clip never ends here, so IsPlaying stays true until another known clip plays;
        /// Unity stops a non-looping clip at its end.
        /// </summary>
        public void Play(string animation) => playing = GetClip(animation) ? animation : playing;
        public bool IsPlaying(string name) => playing == name;
    }

    public class RectTransform : Transform { }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }
}
