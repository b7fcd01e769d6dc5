// Stand-in for the Unity engine (UnityEngine), which can't be had here: the objects, components and
// scene, with only the members that the game's scripts and the Player host use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        /// <summary>
        /// Copies the original's whole GameObject, each component with its field values, into the
        /// scene at position, and returns the copy's counterpart of original.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = ((Component)original).gameObject;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.components.Clear();
            foreach (Component part in source.components)
            {
                Component clone = (Component)part.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            return copy.components[source.components.IndexOf((Component)original)];
        }

        /// <summary>
        /// Takes a GameObject and its components out of the scene, or a component off its object.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject whole)
            {
                GameObject.Scene.Remove(whole);
                foreach (Component part in whole.components) part.destroyed = true;
            }
            else if (obj is Component part) part.gameObject.components.Remove(part);
            obj.destroyed = true;
        }

        /// <summary>
        /// As in Unity, a destroyed object compares equal to null.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aGone = (object)a == null || a.destroyed;
            bool bGone = (object)b == null || b.destroyed;
            if (aGone || bGone) return aGone && bGone;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other) { return ReferenceEquals(this, other); }

        public override int GetHashCode() { return base.GetHashCode(); }
    }

    public class GameObject : Object
    {
        /// <summary>
        /// The objects of the loaded level, in the order they were made; a prefab stays out of it.
        /// </summary>
        public static readonly List<GameObject> Scene = new List<GameObject>();

        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name) : this(name, true) { }

        public GameObject(string name, bool inScene)
        {
            this.name = name;
            AddComponent(typeof(Transform));
            if (inScene) Scene.Add(this);
        }

        public Transform transform { get { return (Transform)GetComponent(typeof(Transform)); } }

        public Component AddComponent(Type type)
        {
            Component part = (Component)Activator.CreateInstance(type);
            part.gameObject = this;
            components.Add(part);
            return part;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component part in components)
                if (type.IsInstanceOfType(part)) return part;
            return null;
        }

        public Component[] GetComponents(Type type)
        {
            return components.FindAll(type.IsInstanceOfType).ToArray();
        }

        public static GameObject Find(string name)
        {
            return Scene.Find(found => found.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public Transform transform { get { return gameObject.transform; } }

        public Camera camera { get { return GetComponent<Camera>(); } }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    /// <summary>
    /// Nothing here has a parent, so position and localPosition are one value.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 localEulerAngles;

        public Vector3 localPosition { get { return position; } set { position = value; } }

        public void Rotate(Vector3 eulerAngles)
        {
            localEulerAngles = new Vector3(localEulerAngles.x + eulerAngles.x, localEulerAngles.y + eulerAngles.y, localEulerAngles.z + eulerAngles.z);
        }
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
    }

    public class GUIText : Behaviour
    {
        public string text = "";
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Camera : Behaviour
    {
        public float fov = 60;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public Vector2 mainTextureOffset
        {
            get { return GetTextureOffset("_MainTex"); }
            set { SetTextureOffset("_MainTex", value); }
        }

        public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }

        public Vector2 GetTextureOffset(string propertyName)
        {
            Vector2 offset;
            offsets.TryGetValue(propertyName, out offset);
            return offset;
        }
    }

    /// <summary>
    /// Plays nothing: a sound played leaves a printed line with the source's name.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public float volume = 1;

        public void Play() { Console.WriteLine("sound: " + name); }
    }

    public class AudioClip : Object
    {
    }

    public class Rigidbody : Component
    {
    }
}
