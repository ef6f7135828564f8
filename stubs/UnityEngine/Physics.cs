// Stands in for the Unity engine: colliders, rigidbodies falling under gravity, overlap contacts and
// raycasts, all on axis-aligned boxes. There is no collision response.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
        FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }

    public class PhysicMaterial : Object { }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
        internal Vector3 velocity;
        // Bodies never sleep here, so there is nothing to wake.
        public void WakeUp() { }
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public float distance { get; internal set; }
    }

    public abstract class Collider : Component
    {
        public PhysicMaterial material;

        internal abstract IEnumerable<Vector3> LocalPoints();

        internal (Vector3 min, Vector3 max) Bounds()
        {
            List<Vector3> p = LocalPoints().Select(transform.TransformPoint).ToList();
            // A collider with no points, such as a MeshCollider with no mesh, becomes a single
            // point at its position here and can still be hit. In Unity such a collider collides
            // with nothing.
            if (p.Count == 0) p.Add(transform.position);
            return (new Vector3(p.Min(v => v.x), p.Min(v => v.y), p.Min(v => v.z)),
                    new Vector3(p.Max(v => v.x), p.Max(v => v.y), p.Max(v => v.z)));
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        internal override IEnumerable<Vector3> LocalPoints()
        {
            for (int i = 0; i < 8; i++)
                yield return center + Vector3.Scale(size / 2, new Vector3(i % 2 * 2 - 1, i / 2 % 2 * 2 - 1, i / 4 * 2 - 1));
        }
    }

    public class MeshCollider : Collider
    {
        public Mesh sharedMesh;
        public Mesh mesh { get => sharedMesh; set => sharedMesh = value; }
        internal override IEnumerable<Vector3> LocalPoints() => sharedMesh?.vertices ?? new Vector3[0];
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        internal static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        static float Axis(Vector3 v, int i) => i == 0 ? v.x : i == 1 ? v.y : v.z;

        static bool Overlap((Vector3 min, Vector3 max) a, (Vector3 min, Vector3 max) b)
        {
            for (int i = 0; i < 3; i++)
                if (Axis(a.min, i) > Axis(b.max, i) || Axis(b.min, i) > Axis(a.max, i)) return false;
            return true;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit { distance = float.MaxValue };
            foreach (Collider c in Scene.Live<Collider>())
            {
                var (min, max) = c.Bounds();
                // Because near starts at 0, a ray that begins inside a box hits it at distance 0.
                // Unity does not detect a collider that the ray starts inside.
                float near = 0, far = float.MaxValue;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    float o = Axis(ray.origin, i), d = Axis(ray.direction, i);
                    if (d == 0)
                    {
                        if (o < Axis(min, i) || o > Axis(max, i)) near = float.MaxValue;
                        continue;
                    }
                    float t1 = (Axis(min, i) - o) / d, t2 = (Axis(max, i) - o) / d;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && near < hitInfo.distance) hitInfo = new RaycastHit { collider = c, distance = near };
            }
            return hitInfo.collider != null;
        }

        // Moves each free body under gravity, then sends OnCollisionEnter and OnCollisionExit to the
        // scripts of both objects as a body's collider starts or stops overlapping another collider.
        internal static void Simulate(float dt)
        {
            List<Rigidbody> bodies = Scene.Live<Rigidbody>().ToList();
            foreach (Rigidbody body in bodies)
            {
                RigidbodyConstraints c = body.constraints;
                Vector3 v = body.velocity + gravity * dt;
                if ((c & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0;
                if ((c & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0;
                if ((c & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0;
                body.velocity = v;
                body.transform.position += v * dt;
            }
            // Each collider is measured once, after every body has moved.
            Dictionary<Collider, (Vector3, Vector3)> bounds = Scene.Live<Collider>().ToDictionary(k => k, k => k.Bounds());
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            foreach (Rigidbody body in bodies)
                foreach (Collider mine in bounds.Keys.Where(k => k.gameObject == body.gameObject))
                    foreach (Collider other in bounds.Keys.Where(k => k.gameObject != body.gameObject))
                        if (Overlap(bounds[mine], bounds[other])) now.Add((mine, other));
            foreach (var pair in now.Except(contacts).ToList()) Send("OnCollisionEnter", pair);
            foreach (var pair in contacts.Except(now).Where(p => p.Item1 && p.Item2).ToList()) Send("OnCollisionExit", pair);
            contacts.Clear();
            contacts.UnionWith(now);
        }

        static void Send(string message, (Collider a, Collider b) pair)
        {
            foreach (MonoBehaviour s in pair.a.gameObject.components.OfType<MonoBehaviour>().ToList())
                EngineHost.Call(s, message, new Collision { gameObject = pair.b.gameObject });
            foreach (MonoBehaviour s in pair.b.gameObject.components.OfType<MonoBehaviour>().ToList())
                EngineHost.Call(s, message, new Collision { gameObject = pair.a.gameObject });
        }
    }
}
