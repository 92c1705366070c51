// Stand-in for the Unity engine: only the members this project calls.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static long nextId;
        internal readonly long id = ++nextId;
        internal bool destroyed;

        public virtual string name { get; set; }

        // As in Unity, a destroyed Object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => ReferenceEquals(this, other);

        public override int GetHashCode() => id.GetHashCode();

        internal static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null, false, Vector3.zero);

        /// <summary>
        /// The rotation argument is ignored here; Unity applies it to the copy.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Clone(original, null, true, position);

        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Clone(original, parent, false, Vector3.zero);

        // At the end of the frame: a GameObject with its children, or one component.
        public static void Destroy(Object obj)
        {
            if (!IsNull(obj))
            {
                Engine.QueueDestroy(obj);
            }
        }

        public static void DestroyImmediate(Object obj)
        {
            if (!IsNull(obj))
            {
                Engine.DestroyNow(obj);
            }
        }

        // Copies the hierarchy of a GameObject, or of the GameObject holding a component.
        static Object Clone(Object original, Transform parent, bool placed, Vector3 position)
        {
            if (IsNull(original))
            {
                throw new System.ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject source = original as GameObject ?? ((Component)original).gameObject;

            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var made = new List<GameObject>();
            var pairs = new List<Component>();
            GameObject root = CopyTree(source, map, made, pairs);
            foreach (Component c in pairs)
            {
                Component copy = (Component)map[c];
                // Every instance field is copied here, including private and non-serialized ones,
                // delegates and events; Unity's Instantiate carries over only serialized fields,
                // so the others start at their defaults in a Unity copy.
                foreach (FieldInfo f in CopiedFields(c.GetType()))
                {
                    f.SetValue(copy, Remap(f.GetValue(c), map));
                }
            }

            root.name = source.name + "(Clone)";
            if (parent != null)
            {
                root.transform.SetParent(parent, false);
            }
            else
            {
                root.transform.localPosition = placed ? position : source.transform.position;
            }
            Engine.AwakeObjects(made);
            return map[original];
        }

        static GameObject CopyTree(GameObject s, Dictionary<Object, Object> map, List<GameObject> made, List<Component> pairs)
        {
            var d = new GameObject(s.name);
            made.Add(d);
            d.tag = s.tag;
            d.layer = s.layer;
            d.SetActive(s.activeSelf);
            if (s.transform.GetType() != typeof(Transform))
            {
                d.ReplaceTransform((Transform)System.Activator.CreateInstance(s.transform.GetType(), true));
            }
            d.transform.CopyFrom(s.transform);
            map[s] = d;
            map[s.transform] = d.transform;
            foreach (Component c in s.components)
            {
                if (c.destroyed || c is Transform)
                {
                    continue;
                }
                var copy = (Component)System.Activator.CreateInstance(c.GetType(), true);
                d.Attach(copy);
                map[c] = copy;
                pairs.Add(c);
            }
            foreach (Transform child in s.transform.children.ToArray())
            {
                GameObject dc = CopyTree(child.gameObject, map, made, pairs);
                dc.transform.SetParent(d.transform, false);
            }
            return d;
        }

        static readonly Dictionary<System.Type, FieldInfo[]> fieldCache = new Dictionary<System.Type, FieldInfo[]>();

        // Every instance field declared below Component (the engine's bookkeeping lives on Object and Component).
        static FieldInfo[] CopiedFields(System.Type type)
        {
            if (!fieldCache.TryGetValue(type, out FieldInfo[] fields))
            {
                var list = new List<FieldInfo>();
                for (System.Type t = type; t != null && t != typeof(Component); t = t.BaseType)
                {
                    list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
                }
                fields = list.ToArray();
                fieldCache[type] = fields;
            }
            return fields;
        }

        // References into the original's hierarchy point at the copy's counterparts; everything else stays shared.
        static object Remap(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case null:
                    return null;
                case Object o:
                    return map.TryGetValue(o, out Object copy) ? copy : o;
                case System.Delegate d:
                    return Rebind(d, map);
                case UnityEvent e:
                    var ev = (UnityEvent)System.Activator.CreateInstance(e.GetType(), true);
                    // Every listener in the list is carried to the copy and rebound; in Unity,
                    // listeners added from code with AddListener are not copied by Instantiate.
                    foreach (UnityAction l in e.listeners)
                    {
                        ev.listeners.Add((UnityAction)Rebind(l, map));
                    }
                    return ev;
                case IList list when IsObjectList(value.GetType()):
                    // Arrays and lists of Objects are copied, their items remapped.
                    IList items = list is System.Array a ? (IList)a.Clone() : (IList)System.Activator.CreateInstance(value.GetType(), value);
                    for (int i = 0; i < items.Count; i++)
                    {
                        items[i] = Remap(items[i], map);
                    }
                    return items;
                default:
                    // Other reference values, such as a List<int> or an instance of a plain class,
                    // stay shared between original and copy here; in Unity a serialized field of
                    // that kind gets its own copy.
                    return value;
            }
        }

        static bool IsObjectList(System.Type t)
        {
            System.Type item = t.IsArray && t.GetArrayRank() == 1 ? t.GetElementType()
                : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
            return item != null && typeof(Object).IsAssignableFrom(item);
        }

        static System.Delegate Rebind(System.Delegate d, Dictionary<Object, Object> map)
        {
            System.Delegate result = null;
            foreach (System.Delegate part in d.GetInvocationList())
            {
                System.Delegate p = part;
                if (part.Target is Object t && map.TryGetValue(t, out Object copy))
                {
                    p = System.Delegate.CreateDelegate(part.GetType(), copy, part.Method);
                }
                result = System.Delegate.Combine(result, p);
            }
            return result;
        }
    }
}
