// Stand-in for the game engine's physics, camera and screen (UnityEngine): boxes that fall, touch
// and bounce, and a fixed orthographic camera over a portrait 9:16 screen. Only the members that
// the game's scripts and the host call.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>Falls under gravity.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    /// <summary>A box: the object's position plus and minus half its scale.</summary>
    public class Collider : Component
    {
    }

    public class Collision
    {
        public GameObject gameObject { get; private set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        internal Collision(GameObject other)
        {
            gameObject = other;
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
        public Collider collider;
    }

    public static class Physics
    {
        const float GRAVITY = -9.81f;
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        /// <summary>Rays run along +z from the camera: the nearest box under the point is hit.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float nearest = float.PositiveInfinity;
            foreach (GameObject obj in SceneManager.objects)
            {
                Collider collider = obj.GetComponent<Collider>();
                Vector3 p = obj.transform.position;
                Vector3 s = obj.transform.localScale;
                float distance = p.z - s.z / 2f - ray.origin.z;
                if (collider != null && Math.Abs(ray.origin.x - p.x) <= s.x / 2f && Math.Abs(ray.origin.y - p.y) <= s.y / 2f
                    && distance >= 0f && distance <= maxDistance && distance < nearest)
                {
                    nearest = distance;
                    hitInfo.collider = collider;
                }
            }
            return hitInfo.collider != null;
        }

        internal static void Reset()
        {
            touching.Clear();
        }

        /// <summary>Moves the bodies, then sends OnCollisionEnter to both scripts of each pair of
        /// boxes that starts to overlap; a body that lands on the other bounces back up.</summary>
        internal static void Step(float deltaTime)
        {
            List<Collider> colliders = new List<Collider>();
            List<Collider> bodies = new List<Collider>();
            foreach (GameObject obj in SceneManager.objects)
            {
                Rigidbody body = obj.GetComponent<Rigidbody>();
                if (body != null)
                {
                    body.velocity.y += GRAVITY * deltaTime;
                    obj.transform.position += body.velocity * deltaTime;
                }
                Collider collider = obj.GetComponent<Collider>();
                if (collider != null)
                {
                    colliders.Add(collider);
                    if (body != null)
                    {
                        bodies.Add(collider);
                    }
                }
            }
            // Each pair with a body in it, once: a pair of two bodies is met from the first of them.
            HashSet<Collider> done = new HashSet<Collider>();
            foreach (Collider a in bodies)
            {
                done.Add(a);
                foreach (Collider b in colliders)
                {
                    if (done.Contains(b))
                    {
                        continue;
                    }
                    if (!Overlap(a.transform, b.transform))
                    {
                        touching.Remove((a, b));
                    }
                    else if (touching.Add((a, b)))
                    {
                        Bounce(a, b);
                        Bounce(b, a);
                        Engine.Call(a.gameObject, "OnCollisionEnter", new Collision(b.gameObject));
                        Engine.Call(b.gameObject, "OnCollisionEnter", new Collision(a.gameObject));
                    }
                }
            }
        }

        static bool Overlap(Transform a, Transform b)
        {
            Vector3 d = a.position - b.position;
            Vector3 s = (a.localScale + b.localScale) * 0.5f;
            return Math.Abs(d.x) < s.x && Math.Abs(d.y) < s.y && Math.Abs(d.z) < s.z;
        }

        static void Bounce(Collider body, Collider other)
        {
            Rigidbody rigidbody = body.GetComponent<Rigidbody>();
            if (rigidbody != null && rigidbody.velocity.y < 0f && body.transform.position.y > other.transform.position.y)
            {
                rigidbody.velocity.y = -rigidbody.velocity.y;
            }
        }
    }

    public static class Screen
    {
        public static int width = 720;
        public static int height = 1280;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    /// <summary>Orthographic, from z -10 along +z, over a view 10 high centred on (0, 5).</summary>
    public class Camera
    {
        const float SIZE = 5f;
        static readonly Vector3 centre = new Vector3(0f, 5f, -10f);

        public static Camera main { get; } = new Camera();

        static float halfWidth
        {
            get { return SIZE * Screen.width / Screen.height; }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return new Vector3(centre.x + (position.x * 2f / Screen.width - 1f) * halfWidth,
                centre.y + (position.y * 2f / Screen.height - 1f) * SIZE, centre.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return new Vector3(((position.x - centre.x) / halfWidth + 1f) * Screen.width / 2f,
                ((position.y - centre.y) / SIZE + 1f) * Screen.height / 2f, position.z - centre.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0f)), new Vector3(0f, 0f, 1f));
        }
    }
}
