// Stands in for the Unity engine's 2D physics: overlap tests only, with no forces and no solver; Unity itself is not rebuilt.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Component
    {
        internal virtual Vector2 Half => default;

        internal virtual float Radius => 0;

        internal bool Overlaps(Vector2 center, Vector2 half, float radius)
        {
            Vector2 position = transform.position;
            float dx = Math.Max(0, Math.Abs(position.x - center.x) - Half.x - half.x);
            float dy = Math.Max(0, Math.Abs(position.y - center.y) - Half.y - half.y);
            return dx * dx + dy * dy <= (Radius + radius) * (Radius + radius);
        }

        internal bool Overlaps(Collider2D other) => Overlaps(other.transform.position, other.Half, other.Radius);
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override float Radius => radius;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal override Vector2 Half => size * 0.5f;
    }

    /// <summary>
    /// This body does nothing: no gravity, velocity or forces act, and objects move only when
    /// scripts set their transforms. Unity simulates all of these.
    /// </summary>
    public class Rigidbody2D : Component
    {
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;
    }

    public struct LayerMask
    {
        public int value;
    }

    public static class Physics2D
    {
        public static Collider2D OverlapCircle(Vector2 point, float radius, LayerMask layerMask) =>
            Engine.Objects.Where(o => (layerMask.value & 1 << o.layer) != 0)
                .Select(o => o.GetComponent<Collider2D>())
                .FirstOrDefault(c => c != null && c.Overlaps(point, default, radius));
    }
}
