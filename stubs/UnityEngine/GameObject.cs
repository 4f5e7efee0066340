// Stand-in for the Unity engine: GameObject. Lookups never come back empty: the scenes are not in
// the source, so Find and GetComponent create what is missing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene, keepOnLoad;
        bool active = true;
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            RectTransform t = new RectTransform();
            t.go = this;
            components.Add(t);
            if (inScene) EngineLoop.roots.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get
            {
                if (!active || destroyed) return false;
                Transform p = transform.parent;
                return p == null ? inScene : p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            if (!value) { if (was) EngineLoop.Deactivated(this); active = false; return; }
            active = true;
            if (activeInHierarchy) EngineLoop.Activated(this);
        }

        internal void SetActiveSilently(bool value) { active = value; }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            // Unity returns null for a missing component; here a concrete type is added on the
            // spot and woken if the object is active.
            return type.IsAbstract || type.IsInterface ? null : AddComponent(type);
        }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform) || type == typeof(RectTransform)) return transform;
            Component c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            EngineLoop.FillInspector(c);
            if (c is MonoBehaviour mb && activeInHierarchy) EngineLoop.Wake(mb);
            return c;
        }

        // Finds an object by name or by "root/child/..." path; a missing one is created, active.
        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                int cut = name.IndexOf('/');
                return Find(name.Substring(0, cut)).transform.Find(name.Substring(cut + 1)).gameObject;
            }
            // Unity's Find matches only active objects and returns null otherwise; here an
            // inactive match is used when no active one exists, and only then is a new root made.
            GameObject found = Search(name, true) ?? Search(name, false);
            return found ?? new GameObject(name);
        }
        static GameObject Search(string name, bool activeOnly)
        {
            foreach (GameObject root in EngineLoop.roots.ToArray())
            {
                GameObject g = Search(root.transform, name, activeOnly);
                if (g != null) return g;
            }
            return null;
        }
        static GameObject Search(Transform t, string name, bool activeOnly)
        {
            if (t.gameObject.destroyed || (activeOnly && !t.gameObject.activeSelf)) return null;
            if (t.gameObject.name == name) return t.gameObject;
            foreach (Transform c in t.children.ToArray())
            {
                GameObject g = Search(c, name, activeOnly);
                if (g != null) return g;
            }
            return null;
        }
    }
}
