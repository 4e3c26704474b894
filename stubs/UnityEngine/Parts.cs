// Stand-in for the Unity engine's components and assets (UnityEngine.dll): animation, sound,
// lines, text meshes, colliders, physics queries and resources. They keep what they are given, so
// a run can read it back; nothing is drawn, played or simulated.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
        internal override Component CopyTo(GameObject target)
        {
            var a = (Animator)base.CopyTo(target);
            a.bools = new Dictionary<string, bool>(bools);
            return a;
        }
    }

    public class Animation : Behaviour
    {
        public string playing;
        public bool Play(string animation) { playing = animation; return true; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool isPlaying { get; private set; }
        // The clips played with PlayOneShot, in order.
        public readonly List<AudioClip> oneShots = new List<AudioClip>();
        public void Play() => isPlaying = true;
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) => oneShots.Add(clip);
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class LineRenderer : Component
    {
        Vector3[] points = new Vector3[0];
        public int positionCount => points.Length;
        public void SetVertexCount(int count) => System.Array.Resize(ref points, count);
        public void SetPosition(int index, Vector3 position) => points[index] = position;
        public Vector3 GetPosition(int index) => points[index];
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class GUIText : Behaviour { }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class Collision
    {
        public Collision(Collider collider) { this.collider = collider; }
        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;
    }

    public static class Physics
    {
        // The colliders of active objects whose position lies within the radius.
        public static Collider[] OverlapSphere(Vector3 position, float radius) =>
            Engine.Live().SelectMany(o => o.GetComponents<Collider>())
                .Where(c => Vector3.Distance(c.transform.position, position) <= radius).ToArray();
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
    }

    public static class Resources
    {
        // Text assets are read from the Resources folder beside the program, as path + ".txt".
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(System.AppContext.BaseDirectory, "Resources", path + ".txt");
            return typeof(T) == typeof(TextAsset) && File.Exists(file) ? (T)(Object)new TextAsset(File.ReadAllText(file)) : null;
        }
    }
}
