// Stand-in for Unity's Physics: raycasts against collider boxes, ignored pairs, and a step that
// moves bodies and sends OnCollisionEnter when two boxes start to overlap.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Physics
    {
        /// <summary>
        /// Fixed at the default, whereas Unity exposes Physics.gravity as a settable property.
        /// </summary>
        private static readonly Vector3 Gravity = new Vector3(0, -9.81f, 0);
        private static readonly HashSet<long> Ignored = new HashSet<long>();
        private static HashSet<long> _touching = new HashSet<long>();

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            var nearest = maxDistance;
            // Every enabled collider is tested whatever its layer, while Unity's default mask
            // skips the Ignore Raycast layer.
            foreach (var collider in Colliders())
            {
                float distance;
                if (!collider.bounds.IntersectRay(ray, out distance) || distance > nearest) continue;
                nearest = distance;
                hitInfo = new RaycastHit { point = ray.GetPoint(distance), collider = collider };
            }
            return hitInfo.collider != null;
        }

        public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true)
        {
            if (ignore) Ignored.Add(Key(collider1, collider2));
            else Ignored.Remove(Key(collider1, collider2));
        }

        public static bool GetIgnoreCollision(Collider collider1, Collider collider2)
        {
            return Ignored.Contains(Key(collider1, collider2));
        }

        internal static void Simulate(float deltaTime)
        {
            foreach (var body in Object.FindObjectsOfType<Rigidbody>())
            {
                if (body.useGravity) body.velocity += Gravity * deltaTime;
                body.velocity *= Mathf.Clamp(1 - body.drag * deltaTime, 0, 1);
                body.angularVelocity *= Mathf.Clamp(1 - body.angularDrag * deltaTime, 0, 1);
                if (body.velocity != Vector3.zero) body.transform.position += body.velocity * deltaTime;
                if (body.angularVelocity != Vector3.zero)
                    body.transform.rotation = Quaternion.Euler(body.angularVelocity * (Mathf.Rad2Deg * deltaTime)) * body.transform.rotation;
            }

            var colliders = Colliders();
            var touching = new HashSet<long>();
            for (var i = 0; i < colliders.Count; i++)
            {
                for (var j = i + 1; j < colliders.Count; j++)
                {
                    var key = Key(colliders[i], colliders[j]);
                    if (Ignored.Contains(key) || !colliders[i].bounds.Intersects(colliders[j].bounds)) continue;
                    touching.Add(key);
                    if (_touching.Contains(key)) continue;
                    // Sent for any two newly overlapping colliders, even with no rigidbody on
                    // either, which Unity requires for a collision message.
                    colliders[i].gameObject.SendMessage("OnCollisionEnter", new Collision(colliders[j]));
                    colliders[j].gameObject.SendMessage("OnCollisionEnter", new Collision(colliders[i]));
                }
            }
            _touching = touching;
        }

        internal static void Reset()
        {
            Ignored.Clear();
            _touching.Clear();
        }

        private static List<Collider> Colliders()
        {
            return Object.FindObjectsOfType<Collider>().Where(x => x.enabled).ToList();
        }

        private static long Key(Collider a, Collider b)
        {
            var low = System.Math.Min(a.GetInstanceID(), b.GetInstanceID());
            var high = System.Math.Max(a.GetInstanceID(), b.GetInstanceID());
            return ((long) low << 32) | (uint) high;
        }
    }
}
