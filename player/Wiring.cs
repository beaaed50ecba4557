// Fills a component's public fields the way the editor wired them: a GameObject field gets a child
// object of that name, a component field a child object carrying that component (or, where an
// ancestor already carries one, that ancestor's: the "father" links), an audio clip a blank clip.
// Fields already set are left alone, so a scene sets what must be shared before it fills the rest.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

static class Wiring
{
    /// <summary>Components of these types start hidden, as their dialogs do in the scenes.</summary>
    public static readonly HashSet<Type> hidden = new HashSet<Type>();

    public static T Make<T>(Transform parent, string name) where T : Component
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        else go.SetActive(false);
        return go.AddComponent<T>();
    }

    public static GameObject Child(Transform parent, string name)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent, false);
        return go;
    }

    public static T[] Many<T>(Transform parent, string name, int count) where T : Component
    {
        var items = new T[count];
        for (int i = 0; i < count; i++) items[i] = Make<T>(parent, name + (i + 1));
        return items;
    }

    static IEnumerable<FieldInfo> Fields(Type t)
    {
        for (; t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
            foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                yield return f;
    }

    static Component Ancestor(Transform t, Type type)
    {
        for (; t != null; t = t.parent)
        {
            var c = t.gameObject.GetComponent(type);
            if (c != null) return c;
        }
        return null;
    }

    /// <summary>Fills every component under root, then every component that filling created.</summary>
    public static void Fill(GameObject root)
    {
        var todo = new Queue<Component>(root.GetComponentsInChildren<Component>());
        while (todo.Count > 0)
        {
            var c = todo.Dequeue();
            if (c.GetType().Assembly == typeof(GameObject).Assembly) continue;
            foreach (var f in Fields(c.GetType()))
            {
                var v = f.GetValue(c);
                if (v is UnityEngine.Object o ? o : v != null) continue;
                var ft = f.FieldType;
                if (ft == typeof(GameObject)) f.SetValue(c, Child(c.transform, f.Name));
                else if (ft == typeof(AudioClip)) f.SetValue(c, new AudioClip { name = f.Name });
                else if (ft == typeof(AnimationCurve)) f.SetValue(c, new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1)));
                else if (typeof(Component).IsAssignableFrom(ft) && !ft.IsAbstract)
                {
                    var found = Ancestor(c.transform, ft);
                    if (found == null)
                    {
                        found = Child(c.transform, f.Name).AddComponent(ft);
                        todo.Enqueue(found);
                    }
                    f.SetValue(c, found);
                }
            }
        }
    }

    /// <summary>Puts the parts under the holder that the game shows and hides, as the editor nested them.</summary>
    public static void Under(GameObject holder, params Component[] parts)
    {
        foreach (var part in parts) part.transform.SetParent(holder.transform, false);
    }

    /// <summary>Fills, then brings the built root up: Awake and OnEnable run as at a scene's load.</summary>
    public static void Activate(Component root)
    {
        Fill(root.gameObject);
        foreach (var c in root.GetComponentsInChildren<Component>())
            if (hidden.Contains(c.GetType()) && c.gameObject != root.gameObject) c.gameObject.SetActive(false);
        root.gameObject.SetActive(true);
    }
}
