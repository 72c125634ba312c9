// Stand-in for Unity's physics (not Unity): box colliders for raycasts, and the contacts that the
// host tells through Engine.Contact. No bodies move by themselves.
using System;
using System.Linq;

namespace UnityEngine
{
    /// <summary>A box of the given size around its object, turned with it.</summary>
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Collision
    {
        public GameObject gameObject { get; }
        internal Collision(GameObject other) { gameObject = other; }
    }

    public struct RaycastHit
    {
        public Transform transform { get; internal set; }
        public Vector3 point { get; internal set; }
    }

    public static class Physics
    {
        /// <summary>The nearest active collider on the ray within maxDistance; a collider that holds
        /// the ray's start is skipped.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float nearest = float.MaxValue;
            direction = direction * (1 / direction.magnitude);
            foreach (var box in Engine.Components().OfType<Collider>().Where(c => c.gameObject.activeInHierarchy))
            {
                var toLocal = Quaternion.Inverse(box.transform.rotation);
                var o = toLocal * (origin - box.transform.position);
                var d = toLocal * direction;
                float[] start = { o.x, o.y, o.z }, dir = { d.x, d.y, d.z }, half = { box.size.x / 2, box.size.y / 2, box.size.z / 2 };
                if (Enumerable.Range(0, 3).All(i => Math.Abs(start[i]) <= half[i])) continue;
                float enter = 0, leave = maxDistance;
                for (int i = 0; i < 3 && enter <= leave; i++)
                {
                    if (Math.Abs(dir[i]) < 1e-9f)
                    {
                        if (Math.Abs(start[i]) > half[i]) enter = float.MaxValue;
                        continue;
                    }
                    float t1 = (-half[i] - start[i]) / dir[i], t2 = (half[i] - start[i]) / dir[i];
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    leave = Math.Min(leave, Math.Max(t1, t2));
                }
                if (enter <= leave && enter < nearest)
                {
                    nearest = enter;
                    hitInfo = new RaycastHit { transform = box.transform, point = origin + direction * enter };
                }
            }
            return nearest < float.MaxValue;
        }
    }

    public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints { get; set; }
    }

    public class WheelCollider : Component
    {
        public float steerAngle { get; set; }
    }
}
