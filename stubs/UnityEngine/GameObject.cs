// Stand-in for the Unity engine: only the members this project calls.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene;
        bool active = true;
        int layerValue;

        // Joins the running scene.
        public GameObject(string name)
        {
            this.name = name;
            var t = new Transform();
            Attach(t);
            transform = t;
            Engine.Join(this);
        }

        public string tag { get; set; } = "Untagged";

        public Transform transform { get; private set; }

        // As in Unity, a layer outside 0..31 is refused and the old one kept.
        public int layer
        {
            get { return layerValue; }
            set
            {
                if (value >= 0 && value < 32)
                {
                    layerValue = value;
                }
            }
        }

        public bool activeSelf => active;

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => active = value;

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (!c.destroyed && c is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        // Awake is not called here: it comes at the next frame (or at the end of a scene load).
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            if (c is Transform t)
            {
                ReplaceTransform(t);
            }
            else
            {
                Attach(c);
            }
            return c;
        }

        // Active scene objects only.
        public static GameObject Find(string name)
        {
            return Engine.SceneObjects().Find(go => go.name == name && go.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.SceneObjects().Find(go => go.tag == tag && go.activeInHierarchy);
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        // A RectTransform takes the place of the Transform, keeping parent, children and position.
        internal void ReplaceTransform(Transform t)
        {
            Transform old = transform;
            t.gameObject = this;
            t.CopyFrom(old);
            t.parentT = old.parentT;
            if (t.parentT != null)
            {
                t.parentT.children[t.parentT.children.IndexOf(old)] = t;
            }
            t.children.AddRange(old.children);
            foreach (Transform child in t.children)
            {
                child.parentT = t;
            }
            components[components.IndexOf(old)] = t;
            old.destroyed = true;
            transform = t;
        }
    }
}
