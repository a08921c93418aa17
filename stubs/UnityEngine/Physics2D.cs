// Stand-in for the Unity engine's 2D physics: bodies move by their velocity (no gravity, forces
// or bounce, so walls stop nothing), circle colliders report contacts, and a point ray finds the
// circle under a touch. Joints move nothing: the scripts move every ball of a word themselves.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class FixedJoint2D : Behaviour
    {
        public Rigidbody2D connectedBody;
        public bool autoConfigureConnectedAnchor = true;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        static readonly HashSet<(Collider2D, Collider2D)> ignored = new HashSet<(Collider2D, Collider2D)>();
        static readonly HashSet<(GameObject, GameObject)> contacts = new HashSet<(GameObject, GameObject)>();

        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2)
        {
            ignored.Add((collider1, collider2));
            ignored.Add((collider2, collider1));
        }

        /// <summary>
        /// The circle of a body that holds the point; the body created first when several do.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            RaycastHit2D hit = new RaycastHit2D();
            hit.collider = Bodies().Select(b => b.GetComponent<CircleCollider2D>())
                .FirstOrDefault(c => Distance(c.transform.position, origin) <= c.radius);
            return hit;
        }

        static List<GameObject> Bodies()
        {
            return Engine.objects.Where(o => o.active && o.GetComponent<Rigidbody2D>() != null && o.GetComponent<CircleCollider2D>() != null).ToList();
        }

        static float Distance(Vector2 a, Vector2 b)
        {
            return (a - b).magnitude;
        }

        /// <summary>
        /// Moves each body, then sends OnCollisionEnter2D to both objects of each pair of circles
        /// that has just begun to overlap; a pair touches again only after it has separated.
        /// </summary>
        internal static void Step(float seconds)
        {
            List<GameObject> bodies = Bodies();
            foreach (GameObject body in bodies)
            {
                Vector2 velocity = body.GetComponent<Rigidbody2D>().velocity;
                body.transform.position = body.transform.position + new Vector3(velocity.x * seconds, velocity.y * seconds, 0);
            }
            for (int i = 0; i < bodies.Count; i++)
            {
                for (int j = i + 1; j < bodies.Count; j++)
                {
                    CircleCollider2D a = bodies[i].GetComponent<CircleCollider2D>();
                    CircleCollider2D b = bodies[j].GetComponent<CircleCollider2D>();
                    bool touching = Distance(a.transform.position, b.transform.position) < a.radius + b.radius && !ignored.Contains((a, b));
                    if (!touching)
                    {
                        contacts.Remove((bodies[i], bodies[j]));
                    }
                    else if (contacts.Add((bodies[i], bodies[j])))
                    {
                        Touch(bodies[i], bodies[j]);
                        Touch(bodies[j], bodies[i]);
                    }
                }
            }
        }

        static void Touch(GameObject receiver, GameObject other)
        {
            foreach (MonoBehaviour behaviour in receiver.GetComponents<MonoBehaviour>())
            {
                Engine.Call(behaviour, "OnCollisionEnter2D", new Collision2D { gameObject = other });
            }
        }

        internal static void Clear()
        {
            ignored.Clear();
            contacts.Clear();
        }
    }
}
