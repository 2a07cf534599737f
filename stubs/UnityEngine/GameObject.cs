// Stand-in for the engine's UnityEngine.GameObject (and SendMessageOptions): components, active
// state, tag and layer, Find by name/path/tag, SendMessage/BroadcastMessage by reflection.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfRaw = true;
        internal bool dontDestroyOnLoad;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, typeof(Transform))
        {
        }

        internal GameObject(string name, Type transformType)
        {
            this.name = name;
            EngineLoop.gameObjects.Add(this);
            AddComponentRaw(transformType);
        }

        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// Any int is accepted here; the engine logs an error for a layer outside 0 to 31.
        /// </summary>
        public int layer { get; set; }
        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return activeSelfRaw; } }

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || !activeSelfRaw) return false;
                Transform parent = transform.parentRaw;
                return (object)parent == null || parent.gameObject.activeInHierarchy;
            }
        }

        /// <summary>
        /// Any tag is compared here; the engine logs an error when the tag is not defined in its
        /// tag manager.
        /// </summary>
        public bool CompareTag(string tag) { return this.tag == tag; }

        public void SetActive(bool value)
        {
            if (value == activeSelfRaw) return;
            bool was = activeInHierarchy;
            activeSelfRaw = value;
            if (activeInHierarchy != was)
            {
                if (was) EngineLoop.Deactivate(this);
                else EngineLoop.Activate(this);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        // As the engine: serialized fields filled, then Awake and OnEnable if the object is active.
        internal Component AddComponent(Type type)
        {
            Component c = AddComponentRaw(type);
            FillSerialized(c, type, 0);
            if (c is MonoBehaviour && activeInHierarchy) EngineLoop.Activate(c);
            return c;
        }

        // A RectTransform takes the place of the plain Transform, as in the engine.
        internal Component AddComponentRaw(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObjectRaw = this;
            if (c is Transform t && components.Count > 0)
            {
                Transform old = transform;
                t.localPosition = old.localPosition;
                t.localRotation = old.localRotation;
                t.localScale = old.localScale;
                t.parentRaw = old.parentRaw;
                t.children.AddRange(old.children);
                foreach (Transform child in t.children) child.parentRaw = t;
                if ((object)t.parentRaw != null) t.parentRaw.children[t.parentRaw.children.IndexOf(old)] = t;
                old.destroyed = true;
                components[0] = t;
            }
            else
            {
                components.Add(c);
            }
            EngineLoop.components.Add(c);
            return c;
        }

        // Public or [SerializeField] fields left null that hold a string, a list, an array or a
        // [Serializable] class get an empty one, as the engine's serializer gives every component.
        static void FillSerialized(object target, Type type, int depth)
        {
            for (Type t = type; t != null && t != typeof(object) && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || f.GetValue(target) != null) continue;
                    Type ft = f.FieldType;
                    object value = null;
                    if (ft == typeof(string)) value = "";
                    else if (ft.IsArray) value = Array.CreateInstance(ft.GetElementType(), 0);
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) value = Activator.CreateInstance(ft);
                    else if (depth < 7 && IsSerializableClass(ft))
                    {
                        value = Activator.CreateInstance(ft, true);
                        FillSerialized(value, ft, depth + 1);
                    }
                    if (value != null) f.SetValue(target, value);
                }
            }
        }

        internal static bool IsSerializableClass(Type t)
        {
            return t.IsClass && !t.IsAbstract && !typeof(Object).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false)
                && !(t.Namespace ?? "").StartsWith("System") && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found) return found;
            }
            return default(T);
        }

        /// <summary>
        /// The engine's GameObject.GetComponent(Type) is public; here it is internal.
        /// </summary>
        internal Component GetComponent(Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<Component>();
            Collect(c => c is T, includeInactive, found, false);
            return found.Cast<T>().ToArray();
        }

        // Depth first, this object first; inactive objects only when asked.
        internal void Collect(Func<Component, bool> match, bool includeInactive, List<Component> found, bool firstOnly)
        {
            if (!includeInactive && !activeInHierarchy) return;
            foreach (Component c in components)
            {
                if (!match(c)) continue;
                found.Add(c);
                if (firstOnly) return;
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Collect(match, includeInactive, found, firstOnly);
                if (firstOnly && found.Count > 0) return;
            }
        }

        static IEnumerable<GameObject> Active()
        {
            return EngineLoop.gameObjects.Where(go => go.activeInHierarchy).ToList();
        }

        // A name, or a path "a/b" ("/a/b" from a root), among active objects.
        public static GameObject Find(string name)
        {
            if (!name.Contains("/")) return Active().FirstOrDefault(go => go.name == name);
            bool fromRoot = name.StartsWith("/");
            string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
            foreach (GameObject go in Active())
            {
                if (go.name != parts[0] || (fromRoot && (object)go.transform.parentRaw != null)) continue;
                Transform found = parts.Length > 1 ? go.transform.Find(parts[1]) : go.transform;
                if (found != null && found.gameObject.activeInHierarchy) return found.gameObject;
            }
            return null;
        }

        /// <summary>
        /// An undefined tag simply finds nothing here, while the engine throws a UnityException.
        /// </summary>
        public static GameObject FindWithTag(string tag)
        {
            return Active().FirstOrDefault(go => go.tag == tag);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindWithTag(tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Active().Where(go => go.tag == tag).ToArray();
        }

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, object value)
        {
            SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            SendMessage(methodName, null, options);
        }

        // Every MonoBehaviour of the object, enabled or not, that has the method (0 or 1 parameter).
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (Send(methodName, value) == 0 && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!", this);
            }
        }

        internal int Send(string methodName, object value)
        {
            int received = 0;
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.destroyed && EngineLoop.Call(mb, methodName, value)) received++;
            }
            return received;
        }

        // This object and its active children.
        public void BroadcastMessage(string methodName, SendMessageOptions options)
        {
            var found = new List<Component>();
            Collect(c => c is Transform, false, found, false);
            if (found.Sum(t => t.gameObject.Send(methodName, null)) == 0 && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!", this);
            }
        }
    }
}
