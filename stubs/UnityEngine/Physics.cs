// Stand-in for the Unity engine: box, sphere and character-controller colliders, layers, rays and
// trigger messages, written from what src/ calls. No rigid-body solver, no rotated colliders. Not
// Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;

        /// <summary>
        /// The transform's position, with no centre offset such as Unity's BoxCollider.center.
        /// </summary>
        internal Vector3 Center => transform.position;

        /// <summary>
        /// Half the size of the box around the collider, scaled by its transform.
        /// </summary>
        internal virtual Vector3 Extents => Vector3.one * Radius;

        /// <summary>
        /// A sphere's radius, or -1 for a box.
        /// </summary>
        internal virtual float Radius => -1f;

        internal bool Live => Alive && gameObject.activeInHierarchy;

        internal Vector3 Closest(Vector3 point)
        {
            if (Radius >= 0f)
            {
                Vector3 offset = point - Center;
                return Center + offset.normalized * Math.Min(offset.magnitude, Radius);
            }
            Vector3 min = Center - Extents, max = Center + Extents;
            return new Vector3(Mathf.Clamp(point.x, min.x, max.x), Mathf.Clamp(point.y, min.y, max.y), Mathf.Clamp(point.z, min.z, max.z));
        }

        internal bool Overlaps(Collider other)
        {
            if (Radius >= 0f)
                return Vector3.Distance(other.Closest(Center), Center) < Radius;
            if (other.Radius >= 0f)
                return other.Overlaps(this);
            Vector3 gap = Center - other.Center;
            return Enumerable.Range(0, 3).All(i => Math.Abs(gap[i]) < Extents[i] + other.Extents[i]);
        }

        /// <summary>
        /// Where a ray enters the collider; a ray that starts inside it does not.
        /// </summary>
        internal bool Entry(Vector3 origin, Vector3 direction, out float distance)
        {
            if (Radius >= 0f)
            {
                Vector3 toCenter = Center - origin;
                float along = Vector3.Dot(toCenter, direction);
                float miss = Vector3.Dot(toCenter, toCenter) - along * along;
                distance = along - MathF.Sqrt(Math.Max(0f, Radius * Radius - miss));
                return miss <= Radius * Radius && toCenter.magnitude > Radius && distance >= 0f;
            }
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                float low = Center[i] - Extents[i], high = Center[i] + Extents[i];
                if (direction[i] == 0f)
                {
                    if (origin[i] < low || origin[i] > high)
                        far = float.NegativeInfinity;
                    continue;
                }
                float a = (low - origin[i]) / direction[i], b = (high - origin[i]) / direction[i];
                near = Math.Max(near, Math.Min(a, b));
                far = Math.Min(far, Math.Max(a, b));
            }
            distance = near;
            return near <= far && near > 0f;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        internal override Vector3 Extents => Vector3.Scale(size, transform.lossyScale) * 0.5f;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        internal override float Radius
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                return radius * Math.Max(Math.Abs(scale.x), Math.Max(Math.Abs(scale.y), Math.Abs(scale.z)));
            }
        }
    }

    /// <summary>
    /// A box around its centre that stands on top of the non-trigger colliders below it.
    /// </summary>
    public class CharacterController : Collider
    {
        public float radius = 0.5f;
        public float height = 2f;

        public bool isGrounded { get; private set; }

        internal override Vector3 Extents => Vector3.Scale(new Vector3(radius, height / 2f, radius), transform.lossyScale);

        /// <summary>
        /// Only lands on the tops of colliders below; unlike Unity's Move, it does not stop at
        /// walls and returns no CollisionFlags.
        /// </summary>
        public void Move(Vector3 motion)
        {
            Vector3 from = transform.position, to = from + motion, half = Extents;
            isGrounded = false;
            foreach (Collider floor in Physics.Colliders(-1).Where(c => c != this && !c.isTrigger))
            {
                float top = floor.Center.y + floor.Extents.y;
                bool under = Math.Abs(to.x - floor.Center.x) < half.x + floor.Extents.x && Math.Abs(to.z - floor.Center.z) < half.z + floor.Extents.z;
                if (under && from.y - half.y >= top - 0.01f && to.y - half.y <= top + 0.01f)
                {
                    to.y = top + half.y;
                    isGrounded = true;
                }
            }
            transform.position = to;
        }
    }

    public struct LayerMask
    {
        private static readonly List<string> names = new List<string> { "Default" };
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;

        public static implicit operator LayerMask(int value) => new LayerMask { value = value };

        /// <summary>
        /// Layers are named on first use.
        /// </summary>
        public static int NameToLayer(string layerName)
        {
            // An unknown name takes the next free layer here, where Unity gives -1.
            if (!names.Contains(layerName))
                names.Add(layerName);
            return names.IndexOf(layerName);
        }

        public static int GetMask(params string[] layerNames) => layerNames.Aggregate(0, (mask, name) => mask | 1 << NameToLayer(name));
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }

        public Vector3 GetPoint(float distance) => origin + direction * distance;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static IEnumerable<Collider> Colliders(int layerMask) =>
            Object.FindObjectsOfType<Collider>().Where(c => (layerMask & 1 << c.gameObject.layer) != 0);

        public static bool CheckSphere(Vector3 position, float radius, int layerMask) => OverlapSphere(position, radius, layerMask).Length > 0;

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask) =>
            Colliders(layerMask).Where(c => Vector3.Distance(c.Closest(position), position) <= radius).ToArray();

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask = -1)
        {
            hitInfo = RaycastAll(ray.origin, ray.direction, maxDistance, layerMask).OrderBy(h => h.distance).FirstOrDefault();
            return hitInfo.collider != null;
        }

        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
        {
            Vector3 toward = direction.normalized;
            List<RaycastHit> hits = new List<RaycastHit>();
            foreach (Collider collider in Colliders(layerMask))
            {
                if (collider.Entry(origin, toward, out float distance) && distance <= maxDistance)
                    hits.Add(new RaycastHit { point = origin + toward * distance, collider = collider, distance = distance });
            }
            return hits.ToArray();
        }

        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask) =>
            Raycast(new Ray(start, end - start), out hitInfo, Vector3.Distance(start, end), layerMask);

        internal static void Clear() => touching.Clear();

        /// <summary>
        /// Sends OnTriggerEnter and OnTriggerExit for the pairs, one of them a trigger, that began or
        /// ended touching since the last step. A pair that ends because one side is gone sends nothing.
        /// </summary>
        internal static void Step()
        {
            // Any pair with a trigger side reports here; Unity sends no trigger message when
            // neither object has a Rigidbody or a CharacterController.
            Collider[] all = Colliders(-1).ToArray();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Length; i++)
            {
                for (int j = i + 1; j < all.Length; j++)
                {
                    if ((all[i].isTrigger || all[j].isTrigger) && all[i].gameObject != all[j].gameObject && all[i].Overlaps(all[j]))
                        now.Add((all[i], all[j]));
                }
            }
            foreach ((Collider a, Collider b) in now.Where(p => !touching.Contains(p)))
                Tell(a, b, "OnTriggerEnter");
            foreach ((Collider a, Collider b) in touching.Where(p => !now.Contains(p) && p.Item1.Live && p.Item2.Live))
                Tell(a, b, "OnTriggerExit");
            touching = now;
        }

        private static void Tell(Collider a, Collider b, string message)
        {
            foreach (MonoBehaviour behaviour in a.gameObject.components.OfType<MonoBehaviour>().ToArray())
                Engine.Send(behaviour, message, b);
            foreach (MonoBehaviour behaviour in b.gameObject.components.OfType<MonoBehaviour>().ToArray())
                Engine.Send(behaviour, message, a);
        }
    }

    public class PolygonCollider2D : Behaviour
    {
        public Vector2[] points;

        /// <summary>
        /// Even-odd test of a world point against the polygon, taken less the collider's position
        /// (2D colliders are not rotated or scaled here).
        /// </summary>
        public bool OverlapPoint(Vector2 point)
        {
            point = new Vector2(point.x - transform.position.x, point.y - transform.position.y);
            bool inside = false;
            for (int i = 0, j = points.Length - 1; i < points.Length; j = i++)
            {
                Vector2 a = points[i], b = points[j];
                if ((a.y > point.y) != (b.y > point.y) && point.x < (b.x - a.x) * (point.y - a.y) / (b.y - a.y) + a.x)
                    inside = !inside;
            }
            return inside;
        }
    }
}
