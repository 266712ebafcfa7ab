// Stand-in for the Unity engine: 2D colliders as axis-aligned boxes, rigidbodies and queries.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Component
    {
        public bool isTrigger;
        /// <summary>
        /// The box's width and height, centred on the object.
        /// </summary>
        public Vector2 size = new Vector2(1, 1);

        internal float DistanceTo(Vector2 point)
        {
            Vector3 centre = transform.position;
            float dx = Mathf.Max(Mathf.Abs(point.x - centre.x) - size.x / 2, 0);
            float dy = Mathf.Max(Mathf.Abs(point.y - centre.y) - size.y / 2, 0);
            return Vector3.Distance(new Vector3(dx, dy), new Vector3(0, 0));
        }

        internal bool Overlaps(Collider2D other)
        {
            Vector3 d = transform.position - other.transform.position;
            return Mathf.Abs(d.x) < (size.x + other.size.x) / 2 && Mathf.Abs(d.y) < (size.y + other.size.y) / 2;
        }
    }

    public enum ForceMode2D
    {
        Force,
        Impulse,
    }

    /// <summary>
    /// Moves its object each physics step by its velocity; gravity is not simulated.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public float mass = 1f;
        public float gravityScale = 1f;
        internal Vector2 velocity;
        internal Vector2? nextPosition;

        public void MovePosition(Vector2 position) => nextPosition = position;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            velocity = velocity + force * ((mode == ForceMode2D.Impulse ? 1f : Time.fixedDeltaTime) / mass);
        }

        internal void Step()
        {
            Vector3 position = transform.position;
            if (nextPosition.HasValue)
                position = new Vector3(nextPosition.Value.x, nextPosition.Value.y, position.z);
            nextPosition = null;
            transform.position = position + (Vector3)(velocity * Time.fixedDeltaTime);
        }
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;

        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        static readonly bool[,] ignored = new bool[32, 32];
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>
        /// The project's settings: whether two layers meet.
        /// </summary>
        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            ignored[layer1, layer2] = ignored[layer2, layer1] = ignore;
        }

        static List<Collider2D> colliders => Engine.scene.Where(g => g.live).SelectMany(g => g.components.OfType<Collider2D>()).ToList();

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask = -1)
        {
            return colliders.Where(c => (layerMask & 1 << c.gameObject.layer) != 0 && c.DistanceTo(point) <= radius).ToArray();
        }

        /// <summary>
        /// Finds the collider under the origin, as a ray along z does; the nearest centre wins.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            Collider2D hit = colliders.Where(c => c.DistanceTo(origin) == 0).OrderBy(c => Vector3.Distance(c.transform.position, origin)).FirstOrDefault();
            return new RaycastHit2D { collider = hit };
        }

        /// <summary>
        /// Moves the rigidbodies, then sends OnTriggerEnter2D to both objects of each pair that
        /// begins to overlap, one of them a trigger, on layers that meet.
        /// </summary>
        internal static void Step()
        {
            foreach (Rigidbody2D body in Engine.scene.Where(g => g.live).SelectMany(g => g.components.OfType<Rigidbody2D>()).ToList())
                body.Step();
            List<Collider2D> all = colliders;
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Count; i++)
            {
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    if (a.gameObject == b.gameObject || ignored[a.gameObject.layer, b.gameObject.layer] || !(a.isTrigger || b.isTrigger) || !a.Overlaps(b))
                        continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b)))
                        continue;
                    Engine.Send(a.gameObject, "OnTriggerEnter2D", b);
                    Engine.Send(b.gameObject, "OnTriggerEnter2D", a);
                }
            }
            touching = now;
        }
    }
}
