// Stand-in for Unity's physics: Collider, BoxCollider, Rigidbody (fields only), Physics.Raycast.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component { }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Transform transform => collider?.transform;
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
    }

    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity, angularVelocity;
        /// <summary>
        /// Every mode adds the force straight to velocity here, and nothing moves the body; Unity
        /// scales the force by mass and time step as the mode says, then simulates the motion.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode) { if (!isKinematic) velocity += force; }
    }

    public static class Physics
    {
        // Boxes are axis-aligned (rotation ignored); a box holding the origin is not hit.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity)
        {
            hitInfo = default;
            var dir = direction.normalized;
            float best = maxDistance;
            // Only BoxColliders are tested here; Unity tests every collider type.
            foreach (var b in GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<BoxCollider>()))
            {
                var t = b.transform;
                Vector3 s = t.lossyScale, c = t.position + Vector3.Scale(b.center, s), h = Vector3.Scale(b.size, s) / 2;
                float[] o = { origin.x - c.x, origin.y - c.y, origin.z - c.z }, d = { dir.x, dir.y, dir.z }, e = { Math.Abs(h.x), Math.Abs(h.y), Math.Abs(h.z) };
                float near = float.NegativeInfinity, far = float.PositiveInfinity;
                for (int i = 0; i < 3; i++)
                {
                    if (Math.Abs(d[i]) < 1e-9f) { if (Math.Abs(o[i]) > e[i]) far = -1; continue; }
                    float a = (-e[i] - o[i]) / d[i], z = (e[i] - o[i]) / d[i];
                    near = Math.Max(near, Math.Min(a, z));
                    far = Math.Min(far, Math.Max(a, z));
                }
                if (near >= 0 && near <= far && near <= best)
                {
                    best = near;
                    hitInfo = new RaycastHit { collider = b, point = origin + dir * near, distance = near };
                }
            }
            return hitInfo.collider != null;
        }
    }
}
