// Stand-in for the engine's UnityEngine.Component and Behaviour: a part of a GameObject; a
// Behaviour can be enabled and disabled (OnEnable/OnDisable on scripts).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject gameObjectRaw;

        public GameObject gameObject { get { return gameObjectRaw; } }
        public Transform transform { get { return gameObjectRaw.transform; } }

        public override string name
        {
            get { return gameObjectRaw.name; }
            set { gameObjectRaw.name = value; }
        }

        /// <summary>
        /// Any string is accepted as a tag here, while the engine throws for a tag not defined in
        /// its tag manager.
        /// </summary>
        public string tag
        {
            get { return gameObjectRaw.tag; }
            set { gameObjectRaw.tag = value; }
        }

        public T GetComponent<T>() { return gameObjectRaw.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObjectRaw.GetComponent(type); }

        public T GetComponentInChildren<T>()
        {
            T[] found = GetComponentsInChildren<T>();
            return found.Length > 0 ? found[0] : default(T);
        }

        public Component GetComponentInChildren(Type type)
        {
            var found = new List<Component>();
            gameObjectRaw.Collect(type.IsInstanceOfType, false, found, true);
            return found.Count > 0 ? found[0] : null;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return gameObjectRaw.GetComponentsInChildren<T>(includeInactive);
        }

        public Component[] GetComponentsInChildren(Type type)
        {
            var found = new List<Component>();
            gameObjectRaw.Collect(type.IsInstanceOfType, false, found, false);
            return found.ToArray();
        }

        public void BroadcastMessage(string methodName, SendMessageOptions options)
        {
            gameObjectRaw.BroadcastMessage(methodName, options);
        }
    }

    public class Behaviour : Component
    {
        internal bool enabledRaw = true;

        public bool enabled
        {
            get { return enabledRaw; }
            set
            {
                if (value == enabledRaw) return;
                enabledRaw = value;
                if (this is MonoBehaviour mb) EngineLoop.EnabledChanged(mb);
            }
        }
    }
}
