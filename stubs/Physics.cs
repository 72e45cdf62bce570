// Stand-in for Unity's cameras and physics (plain boxes, rays, triggers, rigidbodies): a plain replacement, not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            get
            {
                foreach (Camera c in FindObjectsOfType<Camera>()) if (c.tag == "MainCamera" && c.enabled) return c;
                return null;
            }
        }

        public Vector3 ScreenToViewportPoint(Vector3 p) { return new Vector3(p.x / Screen.width, p.y / Screen.height, p.z); }

        public Ray ScreenPointToRay(Vector3 p)
        {
            // The camera is taken as orthographic and its rotation is not applied to the offset,
            // whereas Unity's ray follows the camera's projection and rotation.
            float scale = 2 * orthographicSize / Screen.height;
            var offset = new Vector3((p.x - Screen.width / 2f) * scale, (p.y - Screen.height / 2f) * scale, 0);
            return new Ray(transform.position + offset, transform.forward);
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Collider collider;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public struct LayerMask
    {
        internal static string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };

        public static int NameToLayer(string layerName) { return Array.IndexOf(names, layerName); }

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string n in layerNames) if (NameToLayer(n) >= 0) mask |= 1 << NameToLayer(n);
            return mask;
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
        public float mass = 1;

        public void AddForce(Vector3 force) { velocity = velocity + force * (Time.fixedDeltaTime / mass); }
    }

    public class Collision
    {
        public Vector3 relativeVelocity;
    }

    public static class Physics
    {
        internal static HashSet<Tuple<Collider, Collider>> pairs = new HashSet<Tuple<Collider, Collider>>();

        /// <summary>
        /// Boxes are axis-aligned at the transform's position and sized by size alone, ignoring
        /// rotation and scale, unlike Unity's colliders.
        /// </summary>
        static bool overlap(BoxCollider a, BoxCollider b)
        {
            Vector3 d = a.transform.position - b.transform.position;
            return Math.Abs(d.x) * 2 < a.size.x + b.size.x && Math.Abs(d.y) * 2 < a.size.y + b.size.y && Math.Abs(d.z) * 2 < a.size.z + b.size.z;
        }

        // One fixed step: bodies move, then boxes that begin or stop overlapping are told.
        internal static void Step()
        {
            // No gravity and no push-apart on contact here; Unity's non-kinematic bodies fall by
            // default and are kept from overlapping.
            foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>())
                if (!body.isKinematic) body.transform.position = body.transform.position + body.velocity * Time.fixedDeltaTime;
            BoxCollider[] boxes = Object.FindObjectsOfType<BoxCollider>();
            var now = new HashSet<Tuple<Collider, Collider>>();
            // Any two boxes qualify, while Unity sends these messages only when one of the pair
            // has a Rigidbody.
            for (int i = 0; i < boxes.Length; i++)
                for (int j = i + 1; j < boxes.Length; j++)
                    if (overlap(boxes[i], boxes[j])) now.Add(Tuple.Create<Collider, Collider>(boxes[i], boxes[j]));
            foreach (var pair in now)
                if (pairs.Add(pair))
                {
                    if (pair.Item1.isTrigger || pair.Item2.isTrigger) tell(pair.Item1, pair.Item2, "OnTriggerEnter");
                    else collide(pair.Item1, pair.Item2);
                }
            // Separating solid pairs send nothing, where Unity sends OnCollisionExit.
            foreach (var pair in new List<Tuple<Collider, Collider>>(pairs))
                if (!now.Contains(pair) && pairs.Remove(pair) && (pair.Item1.isTrigger || pair.Item2.isTrigger)) tell(pair.Item1, pair.Item2, "OnTriggerExit");
        }

        internal static void tell(Component a, Component b, string message)
        {
            message1(a.gameObject, message, b);
            message1(b.gameObject, message, a);
        }

        static void collide(Collider a, Collider b)
        {
            Vector3 va = a.GetComponent<Rigidbody>() ? a.GetComponent<Rigidbody>().velocity : Vector3.zero;
            Vector3 vb = b.GetComponent<Rigidbody>() ? b.GetComponent<Rigidbody>().velocity : Vector3.zero;
            message1(a.gameObject, "OnCollisionEnter", new Collision { relativeVelocity = va - vb });
            message1(b.gameObject, "OnCollisionEnter", new Collision { relativeVelocity = vb - va });
        }

        static void message1(GameObject go, string message, object arg)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour m && m.enabled && !go.destroyed) Engine.call(m, message, arg);
        }

        // Every layer but "Ignore Raycast", as far as the ray goes.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity, ~(1 << 2)); }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            float best = maxDistance;
            foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
            {
                if ((layerMask & (1 << box.gameObject.layer)) == 0) continue;
                // A ray starting inside a box hits it at distance 0 here; Unity's Raycast ignores
                // colliders containing its origin.
                float t = entry(ray.origin, ray.direction, box.transform.position, box.size);
                if (t >= 0 && t <= best) { best = t; hitInfo = new RaycastHit { collider = box, point = ray.origin + ray.direction * t }; }
            }
            return hitInfo.collider != null;
        }

        // Distance along the line at which it enters the box, or -1.
        internal static float entry(Vector3 o, Vector3 d, Vector3 centre, Vector3 size)
        {
            float near = 0, far = float.PositiveInfinity;
            float[] origin = { o.x, o.y, o.z }, dir = { d.x, d.y, d.z }, c = { centre.x, centre.y, centre.z }, s = { size.x, size.y, size.z };
            for (int i = 0; i < 3; i++)
            {
                float min = c[i] - s[i] / 2, max = c[i] + s[i] / 2;
                if (Math.Abs(dir[i]) < 1e-7f) { if (origin[i] < min || origin[i] > max) return -1; continue; }
                float t1 = (min - origin[i]) / dir[i], t2 = (max - origin[i]) / dir[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : -1;
        }
    }

    public static class Physics2D
    {
        internal static HashSet<Tuple<Collider2D, Collider2D>> pairs = new HashSet<Tuple<Collider2D, Collider2D>>();
        static HashSet<int> ignored = new HashSet<int>();

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            int key = Math.Min(layer1, layer2) * 32 + Math.Max(layer1, layer2);
            if (ignore) ignored.Add(key); else ignored.Remove(key);
        }

        static bool overlap(BoxCollider2D a, BoxCollider2D b)
        {
            if (ignored.Contains(Math.Min(a.gameObject.layer, b.gameObject.layer) * 32 + Math.Max(a.gameObject.layer, b.gameObject.layer))) return false;
            Vector3 d = a.transform.position - b.transform.position;
            return Math.Abs(d.x) * 2 < a.size.x + b.size.x && Math.Abs(d.y) * 2 < a.size.y + b.size.y;
        }

        internal static void Step()
        {
            BoxCollider2D[] boxes = Object.FindObjectsOfType<BoxCollider2D>();
            var now = new HashSet<Tuple<Collider2D, Collider2D>>();
            for (int i = 0; i < boxes.Length; i++)
                for (int j = i + 1; j < boxes.Length; j++)
                    if ((boxes[i].isTrigger || boxes[j].isTrigger) && overlap(boxes[i], boxes[j])) now.Add(Tuple.Create<Collider2D, Collider2D>(boxes[i], boxes[j]));
            foreach (var pair in now)
                if (pairs.Add(pair)) Physics.tell(pair.Item1, pair.Item2, "OnTriggerEnter2D");
            foreach (var pair in new List<Tuple<Collider2D, Collider2D>>(pairs))
                if (!now.Contains(pair) && pairs.Remove(pair)) Physics.tell(pair.Item1, pair.Item2, "OnTriggerExit2D");
        }

        // The first box the segment touches; boxes on the "Ignore Raycast" layer are not seen, as in Unity.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            var hit = new RaycastHit2D();
            float best = float.PositiveInfinity;
            Vector3 dir = new Vector3(direction.x, direction.y, 0).normalized;
            foreach (BoxCollider2D box in Object.FindObjectsOfType<BoxCollider2D>())
            {
                if (box.gameObject.layer == 2) continue;
                float t = Physics.entry(origin, dir, box.transform.position, new Vector3(box.size.x, box.size.y, 1));
                if (t >= 0 && t <= distance && t < best) { best = t; hit = new RaycastHit2D { collider = box }; }
            }
            return hit;
        }
    }
}
