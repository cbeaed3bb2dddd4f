// Stand-in for the Unity engine: objects, components and transforms, with Unity's names where the game calls them.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>An active copy of the object and its children, each component copied field by field.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Copy(original, null);
            copy.name += "(Clone)";
            copy.SetActive(true);
            copy.transform.position = position;
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent)
        {
            var copy = new GameObject(original.name) { tag = original.tag, active = original.active };
            copy.transform.SetParent(parent);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component component in original.components.Where(c => !(c is Transform)))
                copy.Add(component.Clone());
            foreach (Transform child in original.transform.children.ToList())
                Copy(child.gameObject, copy.transform);
            return copy;
        }

        /// <summary>Removes the object and its children at the end of the frame in which t seconds have passed.</summary>
        public static void Destroy(GameObject obj, float t = 0)
        {
            Engine.destroys.Add((obj, Engine.frame + (int)System.Math.Round(t / Time.deltaTime)));
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform;
        internal bool active = true;
        internal readonly List<Component> components = new List<Component>();

        /// <summary>A new object joins the running scene.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = Add(new Transform());
            Engine.objects.Add(this);
        }

        internal T Add<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component, new() => Add(new T());
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public void SetActive(bool value) => active = value;
        /// <summary>Active, and so are all its parents: only such objects take part in the loop, Find and physics.</summary>
        internal bool live => active && (transform.parent == null || transform.parent.gameObject.live);
        public override string ToString() => name;

        public static GameObject Find(string name) => Engine.Live.FirstOrDefault(o => o.name == name);
        public static GameObject FindWithTag(string tag) => Engine.Live.FirstOrDefault(o => o.tag == tag);
        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live.Where(o => o.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        /// <summary>The first T on this object, then on its parents.</summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default;
        }

        internal Component Clone() => (Component)MemberwiseClone();
        public override string ToString() => gameObject.name;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    /// <summary>Position without rotation or scale from the parents: a child keeps its offset from its parent.</summary>
    public class Transform : Component
    {
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public int childCount => children.Count;

        public void Rotate(Vector3 eulers) => eulerAngles = eulerAngles + eulers;

        /// <summary>Keeps the world position, as Unity does by default.</summary>
        public void SetParent(Transform p)
        {
            Vector3 world = position;
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
            position = world;
        }
    }
}
