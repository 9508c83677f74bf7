// Stand-in of the Unity engine (UnityEngine): plain physics. Bodies move by their velocity and spin, drag slows
// them; no gravity, no solver. Colliders are boxes around their transform; rays hit them; wheels are grounded
// when a ray down from their centre hits. Contacts come from the host (Host.Collide, Host.Trigger).
using System;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode
    {
        Impulse = 1,
    }

    public sealed class Rigidbody : Component
    {
        public float mass { get; set; } = 1;
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public float drag { get; set; }
        public Vector3 centerOfMass { get; set; }
        public bool freezeRotation { get; set; }
        public float maxAngularVelocity { get; set; } = 7;

        /// <summary>
        /// Only ForceMode.Impulse changes the body; other modes are ignored, whereas Unity applies
        /// them.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (mode == ForceMode.Impulse) velocity += force / mass;
        }

        /// <summary>
        /// Torque is divided by the mass, not by an inertia tensor as in Unity, and other modes are
        /// ignored.
        /// </summary>
        public void AddTorque(Vector3 torque, ForceMode mode)
        {
            if (mode != ForceMode.Impulse) return;
            Vector3 spin = angularVelocity + torque / mass;
            angularVelocity = spin.magnitude > maxAngularVelocity ? spin * (maxAngularVelocity / spin.magnitude) : spin;
        }

        /// <summary>
        /// freezeRotation and centerOfMass are not read, so a body with frozen rotation still
        /// spins, unlike Unity.
        /// </summary>
        internal void Step(float dt)
        {
            transform.position += velocity * dt;
            float radians = angularVelocity.magnitude * dt;
            if (radians > 0) transform.rotation = Quaternion.AngleAxis(radians * 180 / Mathf.PI, angularVelocity / angularVelocity.magnitude) * transform.rotation;
            velocity *= Math.Max(0, 1 - drag * dt);
        }
    }

    public sealed class PhysicMaterial : Object
    {
        public float dynamicFriction { get; set; } = 0.6f;
        public float staticFriction { get; set; } = 0.6f;
    }

    public class Collider : Component
    {
        PhysicMaterial ownMaterial;

        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        // host-only: the box the scene gives, centred on the transform
        public Vector3 size { get; set; }

        public PhysicMaterial material { get => ownMaterial ??= new PhysicMaterial(); set => ownMaterial = value; }

        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (t.rigidbody != null) return t.rigidbody;
                return null;
            }
        }

        internal bool Holds(Vector3 p)
        {
            Vector3 c = transform.position;
            return Math.Abs(p.x - c.x) <= size.x / 2 && Math.Abs(p.y - c.y) <= size.y / 2 && Math.Abs(p.z - c.z) <= size.z / 2;
        }

        // Distance along the ray to the box, or null.
        internal float? Cross(Vector3 origin, Vector3 direction)
        {
            Vector3 c = transform.position;
            float[] o = { origin.x - c.x, origin.y - c.y, origin.z - c.z }, d = { direction.x, direction.y, direction.z }, half = { size.x / 2, size.y / 2, size.z / 2 };
            float near = 0, far = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-9f)
                {
                    if (Math.Abs(o[i]) > half[i]) return null;
                    continue;
                }
                float a = (-half[i] - o[i]) / d[i], b = (half[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(a, b));
                far = Math.Min(far, Math.Max(a, b));
            }
            return near <= far ? near : null;
        }
    }

    public struct WheelFrictionCurve
    {
        public float stiffness { get; set; }
    }

    public sealed class WheelCollider : Collider
    {
        public float motorTorque { get; set; }
        public float brakeTorque { get; set; }
        public float radius { get; set; }
        public float suspensionDistance { get; set; }
        public Vector3 center { get; set; }
        public float steerAngle { get; set; }
        public WheelFrictionCurve forwardFriction { get; set; }

        public bool isGrounded => Physics.Raycast(transform.TransformPoint(center), -transform.up, out RaycastHit _, suspensionDistance + radius);

        public float rpm
        {
            // Taken from the body's forward speed over the wheel's circumference, not from a
            // simulated wheel spin as in Unity.
            get
            {
                Rigidbody body = attachedRigidbody;
                if (body == null || !isGrounded) return 0;
                return Vector3.Dot(body.velocity, body.transform.forward) / (2 * Mathf.PI * radius) * 60;
            }
        }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public float distance { get; set; }
        public Collider collider { get; set; }
    }

    public sealed class Collision
    {
        internal Collision(GameObject other, Vector3 relativeVelocity)
        {
            gameObject = other;
            this.relativeVelocity = relativeVelocity;
        }

        public Vector3 relativeVelocity { get; }
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
        public Collider collider => gameObject.collider;
    }

    public static class Physics
    {
        // The nearest enabled solid box that does not hold the origin; wheels are not hit.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
        {
            // Triggers are skipped and direction is not normalised, so distance counts in lengths
            // of direction; Unity's default queries hit triggers and normalise the direction.
            hitInfo = default;
            float best = distance;
            bool found = false;
            foreach (Collider collider in Host.Objects.SelectMany(o => o.components.OfType<Collider>()))
            {
                if (!collider.enabled || collider.isTrigger || collider is WheelCollider || collider.Holds(origin)) continue;
                float? along = collider.Cross(origin, direction);
                if (along == null || along.Value > best) continue;
                best = along.Value;
                found = true;
                hitInfo = new RaycastHit { point = origin + direction * best, distance = best, collider = collider };
            }
            return found;
        }

        internal static void Step(float dt)
        {
            foreach (Rigidbody body in Host.Objects.SelectMany(o => o.components.OfType<Rigidbody>()).ToList()) body.Step(dt);
        }
    }
}
