// A stand-in for the Unity engine's physics, kept plain: colliders are axis-aligned boxes around
// their object's position, rays hit those boxes, a CharacterController lands on them, and Host
// sends the trigger messages. Bodies are not simulated.
using System;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public bool isTrigger;

        internal abstract Vector3 halfSize { get; }

        internal bool Overlaps(Collider other, Vector3 at)
        {
            Vector3 d = at - other.transform.position;
            Vector3 h = halfSize + other.halfSize;
            return Math.Abs(d.x) < h.x && Math.Abs(d.y) < h.y && Math.Abs(d.z) < h.z;
        }

        internal bool Contains(Vector3 point)
        {
            Vector3 d = point - transform.position;
            return Math.Abs(d.x) < halfSize.x && Math.Abs(d.y) < halfSize.y && Math.Abs(d.z) < halfSize.z;
        }

        // Distance along the ray to where it enters the box, or -1 when it misses.
        internal float Entry(Ray ray)
        {
            Vector3 c = transform.position;
            float near = 0f;
            float far = float.PositiveInfinity;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z };
            float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] min = { c.x - halfSize.x, c.y - halfSize.y, c.z - halfSize.z };
            float[] max = { c.x + halfSize.x, c.y + halfSize.y, c.z + halfSize.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-9f)
                {
                    if (o[i] < min[i] || o[i] > max[i])
                    {
                        return -1f;
                    }
                    continue;
                }
                float t1 = (min[i] - o[i]) / d[i];
                float t2 = (max[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : -1f;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1f, 1f, 1f);

        internal override Vector3 halfSize => size * 0.5f;
    }

    public class CharacterController : Collider
    {
        public float height = 2f;
        public float radius = 0.5f;

        internal override Vector3 halfSize => new Vector3(radius, height * 0.5f, radius);

        public bool isGrounded { get; private set; }

        // Moves the object; a move that does not rise stops on top of the highest solid box that
        // its feet reach on the way down.
        public void Move(Vector3 motion)
        {
            Vector3 from = transform.position;
            Vector3 to = from + motion;
            float oldFeet = from.y - halfSize.y;
            float feet = to.y - halfSize.y;
            isGrounded = false;
            if (motion.y <= 0f)
            {
                foreach (Collider c in Host.Colliders())
                {
                    Vector3 below = new Vector3(to.x, c.transform.position.y, to.z);
                    float top = c.transform.position.y + c.halfSize.y;
                    if (c != this && !c.isTrigger && Overlaps(c, below) && top <= oldFeet + 0.001f && top >= feet - 0.001f)
                    {
                        feet = top;
                        isGrounded = true;
                    }
                }
                to.y = feet + halfSize.y;
            }
            transform.position = to;
        }
    }

    public enum CollisionDetectionMode
    {
        Discrete,
        Continuous
    }

    // Holds the settings that the scripts set; bodies do not fall or collide.
    public class Rigidbody : Component
    {
        public bool isKinematic;
        public CollisionDetectionMode collisionDetectionMode;
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            float length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y + direction.z * direction.z);
            this.origin = origin;
            this.direction = direction * (1f / length);
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Collider collider;

        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

        // The nearest solid box of an active object that the ray enters within maxDistance; a box
        // the ray starts inside is left out.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float nearest = maxDistance;
            foreach (Collider c in Host.Colliders())
            {
                if (c.isTrigger || c.Contains(ray.origin))
                {
                    continue;
                }
                float t = c.Entry(ray);
                if (t >= 0f && t <= nearest)
                {
                    nearest = t;
                    hitInfo.collider = c;
                    hitInfo.point = ray.origin + ray.direction * t;
                }
            }
            return hitInfo.collider != null;
        }

        public static bool Raycast(Ray ray, float maxDistance) => Raycast(ray, out _, maxDistance);
    }
}
