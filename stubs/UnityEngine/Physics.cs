// Stand-in for Unity's 2D and 3D physics as the game uses them: box colliders, trigger contacts between overlapping
// 2D colliders (OnTriggerEnter2D/Stay2D/Exit2D each frame), and a 3D raycast from the camera. No forces, no rotation.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        public Vector3 center;
    }

    public class Collider2D : Behaviour
    {
        public Vector2 offset;

        internal virtual Vector2 HalfSize => new Vector2(0f, 0f);

        internal bool Active => enabled && !_destroyed && gameObject.activeInHierarchy;

        internal bool Overlaps(Collider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            Vector2 ha = HalfSize, hb = other.HalfSize;
            return System.Math.Abs(a.x + offset.x - b.x - other.offset.x) <= ha.x + hb.x
                && System.Math.Abs(a.y + offset.y - b.y - other.offset.y) <= ha.y + hb.y;
        }

        internal bool Contains(Vector3 point)
        {
            Vector3 a = transform.position;
            Vector2 h = HalfSize;
            return System.Math.Abs(point.x - a.x - offset.x) <= h.x && System.Math.Abs(point.y - a.y - offset.y) <= h.y;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);

        internal override Vector2 HalfSize
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return new Vector2(System.Math.Abs(size.x * s.x) / 2f, System.Math.Abs(size.y * s.y) / 2f);
            }
        }
    }

    internal static class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> _contacts = new HashSet<(Collider2D, Collider2D)>();

        internal static void Reset() => _contacts.Clear();

        internal static IEnumerable<Collider2D> Colliders() =>
            World._objects.ToArray().SelectMany(go => go._components.OfType<Collider2D>()).Where(c => c.Active);

        /// <summary>
        /// Every pair of active, overlapping 2D boxes on different objects gets trigger messages
        /// here. Unity sends OnTrigger*2D only when one collider is a trigger and one side has a
        /// Rigidbody2D.
        /// </summary>
        internal static void Simulate()
        {
            Collider2D[] all = Colliders().ToArray();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                    if (all[i].gameObject != all[j].gameObject && all[i].Overlaps(all[j])) now.Add((all[i], all[j]));

            foreach (var pair in _contacts.ToArray())
                if (!now.Contains(pair)) Tell(pair, "OnTriggerExit2D");
            foreach (var pair in now)
                Tell(pair, _contacts.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
            _contacts = now;
        }

        // the message goes to each side's behaviours, disabled ones too, as Unity sends it
        static void Tell((Collider2D a, Collider2D b) pair, string message)
        {
            if (!pair.a._destroyed && pair.b.gameObject != null) Send(pair.a.gameObject, message, pair.b);
            if (!pair.b._destroyed && pair.a.gameObject != null) Send(pair.b.gameObject, message, pair.a);
        }

        static void Send(GameObject go, string message, Collider2D other)
        {
            foreach (Component c in go._components.ToArray())
                if (c is MonoBehaviour mb && !mb._destroyed && mb._awoken) World.Invoke(mb, message, other);
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        // a ray along the camera's axis (+z) hits the nearest enabled 3D box under its x, y
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            // ray.direction and layers are never read, and nearness is judged by each box centre's
            // z. Unity measures to the surface it hits and considers every 3D collider type.
            hit = default;
            float best = float.MaxValue;
            foreach (GameObject go in World._objects.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                foreach (BoxCollider box in go._components.OfType<BoxCollider>())
                {
                    if (!box.enabled) continue;
                    Vector3 s = box.transform.lossyScale, c = box.transform.position + box.center;
                    if (System.Math.Abs(ray.origin.x - c.x) > System.Math.Abs(box.size.x * s.x) / 2f) continue;
                    if (System.Math.Abs(ray.origin.y - c.y) > System.Math.Abs(box.size.y * s.y) / 2f) continue;
                    float distance = c.z - ray.origin.z;
                    if (distance < 0f || distance > maxDistance || distance >= best) continue;
                    best = distance;
                    hit.collider = box;
                }
            }
            return hit.collider != null;
        }
    }
}
