// Stand-in for the game engine's built-in components and assets: Renderer, Material, Texture, Shader,
// Camera, Collider, Rigidbody, Physics, Animation, AudioSource, AudioClip, ParticleEmitter. Nothing is
// drawn or heard; each keeps the state the scripts set and read.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Always gives a new shader, where Unity returns null for a name it cannot find.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        public Shader shader;
        public Texture mainTexture;
        public int renderQueue = 2000;
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { shader = source.shader; mainTexture = source.mainTexture; renderQueue = source.renderQueue; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        internal bool visible;
        Material ownMaterial;

        public bool isVisible { get { return visible; } }
        public Material material
        {
            get { return ownMaterial ?? (ownMaterial = new Material((Shader)null)); }
            set { ownMaterial = value; }
        }
        internal override void AfterClone() { visible = false; if (ownMaterial != null) ownMaterial = new Material(ownMaterial); }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public Rect rect = new Rect(0, 0, 1, 1);

        /// <summary>The active camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (var go in Engine.SceneObjects(true))
                {
                    var cam = go.tag == "MainCamera" ? go.GetComponent<Camera>() : null;
                    if (cam != null && cam.enabled) return cam;
                }
                return null;
            }
        }

        internal float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

        internal bool Sees(Vector3 point)
        {
            var p = transform.position;
            return System.Math.Abs(point.y - p.y) <= orthographicSize && System.Math.Abs(point.x - p.x) <= HalfWidth;
        }

        public Vector3 WorldToScreenPoint(Vector3 point)
        {
            var p = transform.position;
            return new Vector3((point.x - p.x + HalfWidth) / (2 * HalfWidth) * Screen.width,
                (point.y - p.y + orthographicSize) / (2 * orthographicSize) * Screen.height, point.z - p.z);
        }
    }

    /// <summary>A box: center and size in the object's own space, scaled by its absolute scale.</summary>
    public class Collider : Component
    {
        public bool enabled = true;
        /// <summary>
        /// True by default here; a collider added in Unity starts as a non-trigger.
        /// </summary>
        public bool isTrigger = true;
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
        internal int serial = Engine.NextSerial();

        internal override void AfterClone() { serial = Engine.NextSerial(); }

        /// <summary>
        /// The box stays aligned to the world axes, ignoring rotation, unlike Unity's box collider,
        /// which turns with its object.
        /// </summary>
        internal void WorldBox(out Vector3 min, out Vector3 max)
        {
            var c = transform.TransformPoint(center);
            var s = Vector3.Scale(transform.lossyScale, size);
            var half = new Vector3(System.Math.Abs(s.x), System.Math.Abs(s.y), System.Math.Abs(s.z)) / 2;
            min = c - half;
            max = c + half;
        }
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// Kinematic and without gravity by default here; a new Rigidbody in Unity is not kinematic
        /// and uses gravity.
        /// </summary>
        public bool isKinematic = true;
        public bool useGravity;
        public Vector3 velocity = Vector3.zero;
    }

    public static class Physics
    {
        internal static readonly HashSet<long> ignored = new HashSet<long>();
        static long Key(int a, int b) { return a < b ? ((long)a << 32) | (uint)b : ((long)b << 32) | (uint)a; }

        public static void IgnoreLayerCollision(int layer1, int layer2) { IgnoreLayerCollision(layer1, layer2, true); }
        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
        {
            if (ignore) ignored.Add(Key(layer1, layer2)); else ignored.Remove(Key(layer1, layer2));
        }
        internal static bool Ignores(int layer1, int layer2) { return ignored.Contains(Key(layer1, layer2)); }
    }

    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

    public class AnimationState
    {
        public string name;
        public float speed = 1;
        public WrapMode wrapMode;
    }

    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        internal string playing;

        public AnimationState this[string clip]
        {
            get
            {
                AnimationState state;
                // An unknown clip gets a new state here, where Unity returns null.
                if (!states.TryGetValue(clip, out state)) states[clip] = state = new AnimationState { name = clip };
                return state;
            }
        }

        /// <summary>
        /// Always true, even for a clip never added; Unity returns false when it cannot play the
        /// clip.
        /// </summary>
        public bool Play(string clip) { playing = clip; return true; }
        public void CrossFade(string clip) { playing = clip; }
        public void CrossFade(string clip, float fadeLength) { playing = clip; }
        public bool IsPlaying(string clip) { return playing == clip; }
        public void Stop() { playing = null; }

        internal override void AfterClone() { states = new Dictionary<string, AnimationState>(states); }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public bool isPlaying;
        internal int oneShots;

        public void PlayOneShot(AudioClip clip) { oneShots++; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class ParticleEmitter : Component
    {
        public bool emit;
    }
}
