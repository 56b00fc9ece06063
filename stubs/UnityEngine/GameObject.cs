// Stand-in for the Unity engine (not rebuilt): GameObject with its components and active state.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool persistent;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = (Transform)Attach(new Transform());
            roots.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy)
                Engine.Enable(this, !was);
        }

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component
        {
            var c = (T)Attach(Activator.CreateInstance<T>());
            if (activeInHierarchy && c is MonoBehaviour b)
                Engine.Wake(b, true);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        public IEnumerable<T> GetComponentsInChildren<T>()
        {
            foreach (var c in components.OfType<T>().ToList())
                yield return c;
            foreach (var child in transform.children.ToList())
            {
                foreach (var c in child.gameObject.GetComponentsInChildren<T>())
                    yield return c;
            }
        }

        public void BroadcastMessage(string methodName, object value)
        {
            foreach (var b in GetComponentsInChildren<MonoBehaviour>())
                Engine.Call(b, methodName, value);
        }
    }
}
