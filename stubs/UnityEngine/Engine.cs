// Stand-in for the Unity engine: the frame loop, scene loading and a plain trigger physics.
// The start calls Load once and Frame once a frame; nothing here is Unity's own API.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Frames run so far; the frame that runs next has this number.</summary>
        public static int frame;
        public static string scene;
        /// <summary>The builder of each scene, by the name that SceneManager.LoadScene takes.</summary>
        public static readonly Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>();

        internal static string pendingScene;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(GameObject obj, int frame)> destroys = new List<(GameObject, int)>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static IEnumerable<GameObject> Live => objects.Where(o => o.live);

        /// <summary>Every object goes and the scene's builder runs; an unknown name changes nothing.</summary>
        public static void Load(string name)
        {
            if (!scenes.TryGetValue(name, out System.Action build))
            {
                System.Console.WriteLine($"No scene named '{name}'");
                return;
            }
            objects.Clear();
            destroys.Clear();
            touching.Clear();
            scene = name;
            build();
        }

        public static void Frame()
        {
            List<MonoBehaviour> scripts = Live.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started))
            {
                script.started = true;
                Send(script, "Start");
            }
            foreach (MonoBehaviour script in scripts) Send(script, "FixedUpdate");
            Step();
            foreach (MonoBehaviour script in scripts) Send(script, "Update");
            foreach (var due in destroys.Where(d => d.frame <= frame).ToList())
            {
                destroys.Remove(due);
                Remove(due.obj);
            }
            frame++;
            string next = pendingScene;
            pendingScene = null;
            if (next != null) Load(next);
        }

        static void Remove(GameObject obj)
        {
            objects.Remove(obj);
            obj.transform.parent?.children.Remove(obj.transform);
            foreach (Transform child in obj.transform.children.ToList()) Remove(child.gameObject);
        }

        /// <summary>Moves the bodies, then tells the scripts of colliders that begin or end to overlap.</summary>
        static void Step()
        {
            List<GameObject> live = Live.ToList();
            foreach (Rigidbody2D body in live.SelectMany(o => o.components.OfType<Rigidbody2D>()))
                body.transform.position = body.position + body.velocity * Time.fixedDeltaTime;

            List<Collider2D> colliders = live.SelectMany(o => o.components.OfType<Collider2D>()).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (colliders[i].Overlaps(colliders[j])) now.Add((colliders[i], colliders[j]));
            foreach (var (a, b) in now.Except(touching).ToList())
            {
                Tell(a, "OnTriggerEnter2D", b);
                Tell(b, "OnTriggerEnter2D", a);
            }
            foreach (var (a, b) in touching.Except(now).ToList())
            {
                Tell(a, "OnTriggerExit2D", b);
                Tell(b, "OnTriggerExit2D", a);
            }
            touching = now;
        }

        static void Tell(Collider2D to, string message, Collider2D other)
        {
            foreach (MonoBehaviour script in to.gameObject.components.OfType<MonoBehaviour>().ToList())
                Send(script, message, other);
        }

        /// <summary>Unity's message methods are private, so they are found by name.</summary>
        static void Send(MonoBehaviour script, string message, params object[] args)
        {
            script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
