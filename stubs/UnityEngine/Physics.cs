// Stand-in for the Unity engine (see README.md): colliders, layers and sphere and capsule queries, with no simulation.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component { }

    public class Collider : Component
    {
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        public override Bounds bounds => Boxes.WorldBounds(transform, new Bounds(center, size));
    }

    public static class LayerMask
    {
        /// <summary>The layer names this stand-in knows, each at its index.</summary>
        private static readonly string[] Names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "effect", "character", "piece", "terrain", "item", "static_solid", "Default_small" };

        public static int NameToLayer(string name) => Array.IndexOf(Names, name);
        public static int GetMask(params string[] names) => names.Select(NameToLayer).Where(i => i >= 0).Aggregate(0, (mask, i) => mask | 1 << i);
    }

    public static class Physics
    {
        /// <summary>Colliders of active objects whose layer is in the mask and whose world bounds reach the sphere.</summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = -1) => OverlapCapsule(position, position, radius, layerMask);

        /// <summary>The same for a capsule, measured from the point of its axis nearest each collider's centre: exact for an upright capsule.</summary>
        public static Collider[] OverlapCapsule(Vector3 point0, Vector3 point1, float radius, int layerMask = -1) =>
            Object.Live.OfType<Collider>()
                .Where(c => c.gameObject.activeInHierarchy && (layerMask & 1 << c.gameObject.layer) != 0 && c.bounds.SqrDistance(ClosestOnAxis(point0, point1, c.bounds.center)) <= radius * radius)
                .ToArray();

        private static Vector3 ClosestOnAxis(Vector3 point0, Vector3 point1, Vector3 point)
        {
            var axis = point1 - point0;
            float length = Vector3.Dot(axis, axis);
            return length == 0f ? point0 : point0 + axis * Mathf.Clamp01(Vector3.Dot(point - point0, axis) / length);
        }

        public static int OverlapSphereNonAlloc(Vector3 position, float radius, Collider[] results, int layerMask = -1)
        {
            var found = OverlapSphere(position, radius, layerMask);
            int count = Math.Min(found.Length, results.Length);
            Array.Copy(found, results, count);
            return count;
        }
    }
}
