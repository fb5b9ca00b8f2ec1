// Stand-in for the Unity engine (not the real engine): the built-in components the scripts use.
// They keep what the scripts set (animator bools, the state last played, clips played) for the
// host to read; nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;

        public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers);
        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
        public void Rotate(Vector3 axis, float angle, Space relativeTo = Space.Self) =>
            rotation = relativeTo == Space.World
                ? Quaternion.AngleAxis(angle, axis) * rotation
                : rotation * Quaternion.AngleAxis(angle, axis);
        public void Translate(Vector3 translation, Space relativeTo = Space.Self) =>
            position += relativeTo == Space.World ? translation : rotation * translation;
        public void LookAt(Transform target) =>
            rotation = Quaternion.LookRotation(target.position - position, Vector3.up);
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider { }

    public class Collision
    {
        internal Collision(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
        public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out Vector2 v) ? v : new Vector2(0, 0);
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material material { get; set; } = new Material();
        internal override void OnCloned() => material = new Material();
    }

    public class MeshRenderer : Renderer { }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        /// <summary>
        /// Any name works here: SetBool creates the bool and an unset one reads false. Unity only
        /// knows parameters defined in the controller and logs a warning for others.
        /// </summary>
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
        /// <summary>
        /// Only records the state name; layer and normalizedTime are ignored and nothing is played,
        /// unlike Unity.
        /// </summary>
        public void Play(string stateName, int layer = -1, float normalizedTime = 0f) => playedState = stateName;
        // Host-readable: the state last played.
        public string playedState { get; private set; }
        internal override void OnCloned() => bools = new Dictionary<string, bool>(bools);
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        List<AudioClip> oneShots = new List<AudioClip>();
        public AudioClip clip { get; set; }
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop, since no clip has a length here; in Unity it turns
        /// false when the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) => oneShots.Add(clip);
        // Host-readable: every clip played with PlayOneShot, in order.
        public IReadOnlyList<AudioClip> playedOneShots => oneShots;
        internal override void OnCloned() => oneShots = new List<AudioClip>();
    }

    public class AudioListener : Behaviour { }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Fixed at 1920 by 1080 and settable, where Unity's are read-only and follow the screen.
        /// </summary>
        public int pixelWidth { get; set; } = 1920;
        public int pixelHeight { get; set; } = 1080;
        public Vector3 ScreenToViewportPoint(Vector3 position) =>
            new Vector3(position.x / pixelWidth, position.y / pixelHeight, position.z);
    }

    public class ParticleSystem : Component
    {
        bool emissionEnabled;
        public EmissionModule emission => new EmissionModule(this);

        // A view of its system: writes go through to it.
        public struct EmissionModule
        {
            readonly ParticleSystem system;
            internal EmissionModule(ParticleSystem system) { this.system = system; }
            public bool enabled { get => system.emissionEnabled; set => system.emissionEnabled = value; }
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text { get; set; } = "";
    }

    public class Slider : MonoBehaviour
    {
        public float maxValue { get; set; } = 1f;
        /// <summary>
        /// Not clamped: Unity's Slider keeps value between minValue and maxValue, while this one
        /// stores anything.
        /// </summary>
        public float value { get; set; }
    }
}

namespace UnityEngine.AI
{
    // Walks straight at its destination at speed; there is no navigation mesh.
    public class NavMeshAgent : Behaviour
    {
        public float speed { get; set; } = 3.5f;
        public Vector3 destination { get; private set; }
        public bool hasPath { get; private set; }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasPath = true;
            return true;
        }

        public void ResetPath() => hasPath = false;

        internal void Move(float deltaTime)
        {
            if (!hasPath) return;
            transform.position = Vector3.MoveTowards(transform.position, destination, speed * deltaTime);
            if (transform.position == destination) hasPath = false;
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();
        /// <summary>
        /// Always returns true; Unity returns false for a name that is not an exposed parameter.
        /// </summary>
        public bool SetFloat(string name, float value) { values[name] = value; return true; }
        public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);
    }
}

// Imported by the scripts but unused: one empty placeholder type each.
namespace UnityEngine.Playables { public class PlayableDirector : Behaviour { } }
namespace UnityEngine.EventSystems { public class EventSystem : MonoBehaviour { } }
namespace TMPro { public class TextMeshProUGUI : UnityEngine.MonoBehaviour { } }
