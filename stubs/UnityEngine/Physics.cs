// Stand-in for the Unity engine's physics (namespace UnityEngine), not the engine: every collider is a
// sphere around its object, rigidbodies move by their velocity, and first touches are reported.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        /// <summary>The radius of the sphere around the object's position, set by the host.</summary>
        public float radius = 0.5f;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        /// <summary>Acts as a force over one frame.</summary>
        public void AddForceAtPosition(Vector3 force, Vector3 position)
        {
            // Position and mass are ignored here, so no spin results; Unity's AddForceAtPosition
            // also adds torque about the centre of mass and divides the force by the mass.
            velocity += force * Time.deltaTime;
        }

        /// <summary>Pushes away from the explosion, less with distance, nothing beyond the radius.</summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
        {
            float falloff = 1f - Mathf.Clamp01(Vector3.Distance(transform.position, explosionPosition) / explosionRadius);
            Vector3 away = (transform.position - (explosionPosition - Vector3.up * upwardsModifier)).normalized;
            // No mass is applied here; with Unity's default ForceMode.Force the change in velocity
            // is divided by the body's mass.
            velocity += away * (explosionForce * falloff * Time.deltaTime);
        }

        /// <summary>The point of the collider's bounding box nearest to the position.</summary>
        public Vector3 ClosestPointOnBounds(Vector3 position)
        {
            Vector3 c = transform.position;
            float r = collider ? collider.radius : 0f;
            return new Vector3(Math.Clamp(position.x, c.x - r, c.x + r), Math.Clamp(position.y, c.y - r, c.y + r), Math.Clamp(position.z, c.z - r, c.z + r));
        }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
        public Rigidbody rigidbody;
    }

    public struct ContactPoint
    {
        public Vector3 point, normal;
    }

    public class Collision
    {
        /// <summary>The other object.</summary>
        public GameObject gameObject;

        public ContactPoint[] contacts;
    }

    public static class Physics
    {
        internal static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();

        internal static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static IEnumerable<Collider> Colliders()
        {
            return GameObject.all.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).ToList();
        }

        /// <summary>The nearest collider ahead within distance; one that holds the origin is not hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            float nearest = distance;
            foreach (Collider c in Colliders())
            {
                Vector3 oc = origin - c.transform.position;
                float b = Vector3.Dot(oc, d), disc = b * b - Vector3.Dot(oc, oc) + c.radius * c.radius;
                if (oc.magnitude <= c.radius || disc < 0)
                    continue;
                float t = -b - MathF.Sqrt(disc);
                if (t < 0 || t > nearest)
                    continue;
                nearest = t;
                Vector3 point = origin + d * t;
                hitInfo = new RaycastHit { point = point, normal = (point - c.transform.position).normalized, distance = t, collider = c, rigidbody = c.rigidbody };
            }
            return hitInfo.collider != null;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return Colliders().Where(c => Vector3.Distance(c.transform.position, position) <= radius + c.radius).ToArray();
        }

        public static void IgnoreCollision(Collider collider1, Collider collider2)
        {
            ignored.Add((collider1, collider2));
            ignored.Add((collider2, collider1));
        }

        /// <summary>
        /// Moves each rigidbody by its velocity; when its collider first touches another, both
        /// objects get OnCollisionEnter.
        /// </summary>
        internal static void Step()
        {
            foreach (Rigidbody body in GameObject.all.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody>()).ToList())
            {
                if (!body || body.velocity.magnitude == 0)
                    continue;
                // Bodies pass through each other in this stub, since nothing pushes overlapping
                // colliders apart, unlike Unity, which resolves the contact.
                body.transform.position += body.velocity * Time.deltaTime;
                Collider mine = body.collider;
                if (!mine)
                    continue;
                foreach (Collider other in Colliders().Where(c => c.gameObject != body.gameObject && !ignored.Contains((mine, c))))
                {
                    Vector3 between = mine.transform.position - other.transform.position;
                    if (between.magnitude >= mine.radius + other.radius)
                    {
                        touching.Remove((mine, other));
                        touching.Remove((other, mine));
                    }
                    else if (touching.Add((mine, other)) && touching.Add((other, mine)))
                    {
                        Vector3 normal = between.normalized;
                        Vector3 point = other.transform.position + normal * other.radius;
                        Collide(mine.gameObject, other.gameObject, point, normal);
                        Collide(other.gameObject, mine.gameObject, point, -normal);
                    }
                }
            }
        }

        static void Collide(GameObject receiver, GameObject other, Vector3 point, Vector3 normal)
        {
            var collision = new Collision { gameObject = other, contacts = new[] { new ContactPoint { point = point, normal = normal } } };
            try
            {
                receiver.Receive("OnCollisionEnter", new object[] { collision });
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("OnCollisionEnter: " + e.GetType().Name + ": " + e.Message);
            }
        }
    }
}
