// Stand-in for the Unity engine (UnityEngine): objects, components and the transform hierarchy.
// Unity cannot run here; this keeps just what the game's scripts call, doing that work for real.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal virtual bool dead => false;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool a_null = (object)a == null || a.dead, b_null = (object)b == null || b.dead;
            return a_null || b_null ? a_null && b_null : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;

        internal Object copy() => (Object)MemberwiseClone();

        public static void Destroy(Object obj) => Engine.destroy((GameObject)obj);
        public static void DontDestroyOnLoad(Object obj) => ((GameObject)obj).transform.root.gameObject.kept = true;
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.instantiate((GameObject)original, position, rotation);
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var found = new List<T>();
            foreach (GameObject go in Engine.active_objects())
                foreach (Component c in go.components)
                    if (c is T t) found.Add(t);
            return found.ToArray();
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool destroyed, kept, self_active = true;
        internal override bool dead => destroyed;
        public string tag = "Untagged";
        public Transform transform => (Transform)components[0];

        public GameObject(string name)
        {
            this.name = name;
            add(new Transform());
            Engine.objects.Add(this);
        }

        public bool activeSelf => self_active;
        public bool activeInHierarchy => self_active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (self_active == value) return;
            self_active = value;
            if (value) Engine.awake_tree(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = add(new T());
            if (!Engine.loading && Engine.objects.Contains(this) && activeInHierarchy) Engine.awake(c);
            return c;
        }

        internal T add<T>(T c) where T : Component
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return default(T);
        }

        public static GameObject Find(string name) => Array.Find(Engine.active_objects(), go => go.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => Array.Find(Engine.active_objects(), go => go.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Array.FindAll(Engine.active_objects(), go => go.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awoken, started;
        internal override bool dead => gameObject == null;
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.start_coroutine(this, routine);
    }

    public sealed class Coroutine { }

    public class Transform : Component
    {
        public Transform parent { get; private set; }
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform root => parent == null ? this : parent.root;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        // Keeps the world position and rotation, as Unity's SetParent does by default.
        public void SetParent(Transform p)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
            position = pos;
            rotation = rot;
        }

        internal void attach(Transform p)
        {
            parent = p;
            p.children.Add(this);
        }

        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);
    }

    public class HideInInspector : Attribute { }
}
