// Stand-in for the Unity engine (not Unity itself): the built-in components and assets that the
// game's scripts touch. They record what they are told; nothing is drawn, heard or simulated
// beyond the ground plane of CharacterController.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AnimationState
    {
        public float speed = 1;
        public float length = 1;
    }

    // Records the clips it is told to play, in order; the last one not queued is the one playing.
    public class Animation : Behaviour
    {
        public List<string> played = new List<string>();
        string playing;
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState();
                return s;
            }
        }

        public bool Play(string animation) { playing = animation; played.Add(animation); return true; }
        public void CrossFade(string animation) { Play(animation); }
        public void CrossFadeQueued(string animation) { played.Add(animation); }
        public bool IsPlaying(string name) { return playing == name; }

        internal override Component CopyFor(GameObject copy)
        {
            Animation a = (Animation)base.CopyFor(copy);
            a.played = new List<string>(played);
            a.states = new Dictionary<string, AnimationState>();
            return a;
        }
    }

    public class Animator : Behaviour
    {
        public readonly List<string> triggers = new List<string>();
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetTrigger(string name) { triggers.Add(name); }
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
    }

    public class AudioClip : Object { }

    // Plays only while enabled: disabling it stops the sound.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        bool started;

        public void Play() { started = enabled; }
        public bool isPlaying { get { return started && enabled; } }
    }

    public enum TextureWrapMode { Repeat, Clamp }

    public class Texture : Object
    {
        public TextureWrapMode wrapMode = TextureWrapMode.Clamp;
    }

    public class Material : Object
    {
        public Texture mainTexture;
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material[] slots = new Material[0];

        public Material material
        {
            get { return slots.FirstOrDefault(); }
            set { if (slots.Length == 0) slots = new Material[1]; slots[0] = value; }
        }

        // A copy, which the caller changes and sets back.
        public Material[] materials { get { return (Material[])slots.Clone(); } set { slots = (Material[])value.Clone(); } }
    }

    public class GUITexture : Behaviour { }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class CapsuleCollider : Collider
    {
        public float height = 2;
        public Vector3 center;
    }

    // Moves its transform; the ground is the plane y = 0, which a move stops on.
    public class CharacterController : Collider
    {
        public float height = 2;
        public Vector3 center;
        public bool isGrounded { get; private set; }

        public void Move(Vector3 motion)
        {
            Vector3 p = transform.position + motion;
            isGrounded = p.y <= 0;
            if (isGrounded) p.y = 0;
            transform.position = p;
        }
    }

    public class ControllerColliderHit
    {
        public ControllerColliderHit(GameObject gameObject) { this.gameObject = gameObject; }

        public GameObject gameObject { get; private set; }
        public Collider collider { get { return gameObject.collider; } }
    }
}
