// Stand-in for the Unity engine (not Unity's code): physics without simulation. Colliders and bodies
// hold their values; contacts and the object under the pointer are reported by the host (Engine).
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public enum ForceMode
    {
        Force,
        Acceleration,
        Impulse,
        VelocityChange
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        // A mass of 1: an impulse or a velocity change adds to the velocity at once.
        public void AddForce(Vector3 force, ForceMode mode)
            => velocity += mode == ForceMode.Impulse || mode == ForceMode.VelocityChange ? force : force * Time.deltaTime;
    }

    public class Collision
    {
        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;

        internal Collision(Collider other) => collider = other;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

        // Hits the object that the host says is under the pointer, when it has a collider.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            GameObject target = Engine.UnderPointer;
            hitInfo = default;
            if (target == null || !target.activeInHierarchy || target.GetComponent<Collider>() == null)
                return false;
            hitInfo.transform = target.transform;
            return true;
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Transform transform { get; internal set; }
    }

    public class Camera : Behaviour
    {
        // The first enabled camera tagged MainCamera.
        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.ActiveInScene())
                    if (go.tag == "MainCamera" && go.GetComponent<Camera>() is Camera c && c.enabled)
                        return c;
                return null;
            }
        }

        public Ray ScreenPointToRay(Vector3 position) => new Ray(transform.position, transform.forward);
    }
}
