// Stand-in for the Unity engine (not rebuilt): Object with cloning and destruction.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        public static T Instantiate<T>(T original) where T : Object
        {
            var source = original as GameObject ?? ((Component)(object)original).gameObject;
            var map = new Dictionary<object, object>();
            var clone = Clone(source, map);
            foreach (var pair in map)
            {
                if (pair.Key is Component c && !(c is Transform))
                    CopyFields(c, (Component)pair.Value, map);
            }
            clone.name = source.name + "(Clone)";
            if (clone.activeInHierarchy)
                Engine.Enable(clone, true);
            return (T)map[original];
        }

        static GameObject Clone(GameObject source, Dictionary<object, object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            go.active = source.active;
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localScale = source.transform.localScale;
            go.transform.localRotation = source.transform.localRotation;
            foreach (var c in source.components)
            {
                if (!(c is Transform))
                    map[c] = go.Attach((Component)Activator.CreateInstance(c.GetType(), true));
            }
            foreach (var child in source.transform.children)
                Clone(child.gameObject, map).transform.SetParent(go.transform);
            return go;
        }

        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            for (var type = from.GetType(); type != typeof(MonoBehaviour) && type != typeof(Component); type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    var value = field.GetValue(from);
                    if (value is Object o && map.TryGetValue(o, out var inside))
                        value = inside;
                    else if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
                    {
                        var copy = (Array)array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                        {
                            if (copy.GetValue(i) != null && map.TryGetValue(copy.GetValue(i), out var item))
                                copy.SetValue(item, i);
                        }
                        value = copy;
                    }
                    field.SetValue(to, value);
                }
            }
        }

        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy)
                    Engine.Enable(go, false);
                go.transform.SetParent(null);
                GameObject.roots.Remove(go);
                foreach (var c in go.GetComponentsInChildren<Component>())
                    c.destroyed = c.gameObject.destroyed = true;
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
        }

        public static T[] FindObjectsOfType<T>() where T : Object => System.Linq.Enumerable.ToArray(Engine.All<T>());

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? ((Component)target).gameObject;
            go.persistent = true;
        }
    }
}
