// Stand-in for the game engine (UnityEngine): 2D bodies and colliders with no simulation, and the
// box cast that the scripts use to find ground.
using System;
using System.Linq;

namespace UnityEngine
{
    public enum RigidbodyType2D
    {
        Dynamic, Static
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public RigidbodyType2D bodyType;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class EdgeCollider2D : Collider2D
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);

        public Bounds bounds => new Bounds(transform.position, size);
    }

    public struct Bounds
    {
        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }

        public Vector3 center { get; }

        public Vector3 size { get; }
    }

    public class Collision2D
    {
        public Collision2D(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }

        public GameObject gameObject { get; }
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
        // Sweeps the box (angle 0) from origin along direction for distance and returns the first
        // enabled BoxCollider2D it touches on a layer in layerMask.
        public static RaycastHit2D BoxCast(Vector2 origin, Vector2 size, float angle, Vector2 direction, float distance, int layerMask)
        {
            var hit = new RaycastHit2D();
            float nearest = float.MaxValue;
            foreach (var box in GameObject.all.Where(o => o.activeInHierarchy && (layerMask & 1 << o.layer) != 0)
                .SelectMany(o => o.components.OfType<BoxCollider2D>()).Where(b => b.enabled))
            {
                Vector2 center = box.transform.position;
                float enter = 0f, leave = distance;
                if (Slab(origin.x, direction.x, center.x, (size.x + box.size.x) / 2, ref enter, ref leave)
                    && Slab(origin.y, direction.y, center.y, (size.y + box.size.y) / 2, ref enter, ref leave)
                    && enter < nearest)
                {
                    nearest = enter;
                    hit.collider = box;
                }
            }
            return hit;
        }

        // Narrows [enter, leave] to the part of the sweep in which the boxes overlap on one axis.
        private static bool Slab(float start, float step, float center, float halfWidth, ref float enter, ref float leave)
        {
            if (Math.Abs(step) < 1e-6f)
            {
                return Math.Abs(start - center) <= halfWidth;
            }
            float t1 = (center - halfWidth - start) / step, t2 = (center + halfWidth - start) / step;
            enter = Math.Max(enter, Math.Min(t1, t2));
            leave = Math.Min(leave, Math.Max(t1, t2));
            return enter <= leave;
        }
    }
}
