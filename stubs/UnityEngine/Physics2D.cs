// Stand-in for the Unity engine: only the members this project calls.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;

        internal abstract void GetBox(out Vector2 min, out Vector2 max);
    }

    // Axis-aligned, centred on the object's position plus offset; scale is not applied.
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
        public Vector2 offset;

        internal override void GetBox(out Vector2 min, out Vector2 max)
        {
            Vector2 centre = (Vector2)transform.position + offset;
            min = centre - size / 2f;
            max = centre + size / 2f;
        }
    }

    public class Collision2D
    {
        internal Collision2D(Collider2D other)
        {
            collider = other;
            gameObject = other.gameObject;
        }

        public GameObject gameObject { get; }

        public Collider2D collider { get; }
    }

    public struct RaycastHit2D
    {
        // null on a miss.
        public Collider2D collider { get; internal set; }

        public Vector2 point { get; internal set; }

        public Transform transform => collider == null ? null : collider.transform;
    }

    public struct LayerMask
    {
        // From the layer names the host set; -1 when unknown.
        public static int NameToLayer(string layerName) => layerName == null ? -1 : System.Array.IndexOf(Engine.layerNames, layerName);
    }

    public static class Physics2D
    {
        sealed class Contact
        {
            internal Collider2D a;
            internal Collider2D b;
            internal bool trigger;
        }

        static readonly bool[,] ignored = new bool[32, 32];
        static Dictionary<(long, long), Contact> contacts = new Dictionary<(long, long), Contact>();

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            ignored[layer1, layer2] = ignore;
            ignored[layer2, layer1] = ignore;
        }

        // The nearest enabled non-trigger box met within distance; boxes that hold the origin (edges included) are skipped.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask = -1)
        {
            var hit = new RaycastHit2D();
            float length = (float)System.Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
            if (length == 0f)
            {
                return hit;
            }
            Vector2 dir = direction / length;
            float best = float.PositiveInfinity;
            foreach (Collider2D c in LiveColliders())
            {
                // Triggers are always skipped here, while Unity's Raycast hits triggers by default
                // (queriesHitTriggers); the default mask of -1 also takes layer 2, which Unity's
                // default DefaultRaycastLayers leaves out.
                if (c.isTrigger || (layerMask & (1 << c.gameObject.layer)) == 0)
                {
                    continue;
                }
                c.GetBox(out Vector2 min, out Vector2 max);
                // Unity by default (queriesStartInColliders) reports a box that holds the origin
                // as a hit at the origin.
                if (origin.x >= min.x && origin.x <= max.x && origin.y >= min.y && origin.y <= max.y)
                {
                    continue;
                }
                float tMin = 0f;
                float tMax = float.PositiveInfinity;
                if (Slab(origin.x, dir.x, min.x, max.x, ref tMin, ref tMax)
                    && Slab(origin.y, dir.y, min.y, max.y, ref tMin, ref tMax)
                    && tMin <= distance && tMin < best)
                {
                    best = tMin;
                    hit.collider = c;
                    hit.point = origin + dir * tMin;
                }
            }
            return hit;
        }

        static bool Slab(float o, float d, float lo, float hi, ref float tMin, ref float tMax)
        {
            if (d == 0f)
            {
                return o >= lo && o <= hi;
            }
            float t1 = (lo - o) / d;
            float t2 = (hi - o) / d;
            if (t1 > t2)
            {
                (t1, t2) = (t2, t1);
            }
            tMin = System.Math.Max(tMin, t1);
            tMax = System.Math.Min(tMax, t2);
            return tMin <= tMax;
        }

        // Enabled colliders on active, live scene objects, in creation order.
        static List<Collider2D> LiveColliders()
        {
            return Engine.SceneObjects().Where(go => go.activeInHierarchy)
                .SelectMany(go => go.components.OfType<Collider2D>()).Where(c => c.enabled && !c.destroyed).ToList();
        }

        static bool Overlap(Collider2D a, Collider2D b)
        {
            a.GetBox(out Vector2 aMin, out Vector2 aMax);
            b.GetBox(out Vector2 bMin, out Vector2 bMax);
            return aMin.x < bMax.x && bMin.x < aMax.x && aMin.y < bMax.y && bMin.y < aMax.y;
        }

        // Once a frame: Exit for pairs that ended (or lost a side), then Enter for pairs that began to overlap.
        internal static void UpdateContacts()
        {
            List<Collider2D> live = LiveColliders();
            var now = new Dictionary<(long, long), Contact>();
            var entered = new List<Contact>();
            for (int i = 0; i < live.Count; i++)
            {
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider2D a = live[i];
                    Collider2D b = live[j];
                    // No Rigidbody2D is needed on either side here, so any two overlapping
                    // colliders on different objects get messages; Unity sends contact messages
                    // only where at least one side has a Rigidbody2D.
                    if (ReferenceEquals(a.gameObject, b.gameObject) || ignored[a.gameObject.layer, b.gameObject.layer] || !Overlap(a, b))
                    {
                        continue;
                    }
                    (long, long) key = a.id < b.id ? (a.id, b.id) : (b.id, a.id);
                    if (!contacts.TryGetValue(key, out Contact c))
                    {
                        c = new Contact { a = a, b = b, trigger = a.isTrigger || b.isTrigger };
                        entered.Add(c);
                    }
                    now[key] = c;
                }
            }
            List<Contact> exited = contacts.Where(p => !now.ContainsKey(p.Key)).Select(p => p.Value).ToList();
            contacts = now;
            exited.ForEach(c => Notify(c, false));
            entered.ForEach(c => Notify(c, true));
        }

        // Every MonoBehaviour on both objects hears of the other collider.
        static void Notify(Contact c, bool enter)
        {
            Notify(c.a, c.b, c.trigger, enter);
            Notify(c.b, c.a, c.trigger, enter);
        }

        static void Notify(Collider2D self, Collider2D other, bool trigger, bool enter)
        {
            object arg = trigger ? other : new Collision2D(other);
            foreach (MonoBehaviour mb in Engine.Behaviours(new[] { self.gameObject }))
            {
                if (Engine.Live(mb))
                {
                    Lifecycle lc = Lifecycle.Of(mb.GetType());
                    Engine.Call(mb, trigger ? (enter ? lc.triggerEnter : lc.triggerExit) : (enter ? lc.collisionEnter : lc.collisionExit), arg);
                }
            }
        }

        internal static void ClearContacts() => contacts.Clear();

        internal static void ResetSettings()
        {
            System.Array.Clear(ignored);
            contacts.Clear();
        }
    }
}
