// A plain stand-in for the Unity engine, which cannot be had here: box and sphere colliders
// (axis-aligned, no scale), raycasts, layers and a perspective camera.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public bool isTrigger;
        public Vector3 center;
        internal Vector3 worldCenter => transform.position + center;
        internal abstract Vector3 ClosestPoint(Vector3 point);
        internal abstract float? Raycast(Ray ray);

        internal static bool Overlap(Collider a, Collider b)
        {
            if (a is SphereCollider sphere) return Vector3.Distance(b.ClosestPoint(a.worldCenter), a.worldCenter) <= sphere.radius;
            if (b is SphereCollider) return Overlap(b, a);
            Vector3 d = a.worldCenter - b.worldCenter, s = (((BoxCollider)a).size + ((BoxCollider)b).size) * 0.5f;
            return Math.Abs(d.x) <= s.x && Math.Abs(d.y) <= s.y && Math.Abs(d.z) <= s.z;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);

        internal override Vector3 ClosestPoint(Vector3 p)
        {
            Vector3 c = worldCenter, h = size * 0.5f;
            return new Vector3(Math.Clamp(p.x, c.x - h.x, c.x + h.x), Math.Clamp(p.y, c.y - h.y, c.y + h.y), Math.Clamp(p.z, c.z - h.z, c.z + h.z));
        }

        // The slab test: the ray is inside the box between the largest entry and smallest exit.
        internal override float? Raycast(Ray ray)
        {
            Vector3 c = worldCenter, h = size * 0.5f;
            float near = 0, far = float.MaxValue;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] min = { c.x - h.x, c.y - h.y, c.z - h.z }, max = { c.x + h.x, c.y + h.y, c.z + h.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-7f)
                {
                    if (o[i] < min[i] || o[i] > max[i]) return null;
                    continue;
                }
                float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            // A ray starting inside the box hits it at distance 0 here, because near starts at 0,
            // while Unity's raycasts do not detect a collider that contains the ray's origin.
            return near <= far ? near : null;
        }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        internal override Vector3 ClosestPoint(Vector3 p)
        {
            Vector3 offset = p - worldCenter;
            return worldCenter + offset.normalized * Math.Min(radius, offset.magnitude);
        }

        internal override float? Raycast(Ray ray)
        {
            Vector3 m = ray.origin - worldCenter;
            float b = m.x * ray.direction.x + m.y * ray.direction.y + m.z * ray.direction.z;
            float disc = b * b - (m.magnitude * m.magnitude - radius * radius);
            if (disc < 0) return null;
            float t = -b - MathF.Sqrt(disc);
            // Likewise, a ray starting inside the sphere gets a hit at 0, which Unity does not
            // report.
            return t >= 0 ? t : (-b + MathF.Sqrt(disc) >= 0 ? 0 : null);
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) =>
            Cast(ray, out hitInfo, maxDistance, c => (layerMask & (1 << c.gameObject.layer)) != 0);

        internal static bool Cast(Ray ray, out RaycastHit hitInfo, float maxDistance, Func<Collider, bool> counts)
        {
            hitInfo = default;
            foreach (var collider in Engine.Components().OfType<Collider>().Where(counts))
                if (collider.Raycast(ray) is float d && d <= maxDistance && (hitInfo.collider == null || d < hitInfo.distance))
                    hitInfo = new RaycastHit { collider = collider, distance = d };
            return hitInfo.collider != null;
        }
    }

    public static class LayerMask
    {
        // The project's layer names: Unity's built-in ones, and each new name takes the next free layer.
        static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };

        public static int NameToLayer(string layerName)
        {
            // An unknown name is added as a new layer here, while Unity's NameToLayer returns -1
            // for a name the project does not define.
            if (!names.Contains(layerName)) names.Add(layerName);
            return names.IndexOf(layerName);
        }

        public static int GetMask(params string[] layerNames) => layerNames.Aggregate(0, (mask, n) => mask | 1 << NameToLayer(n));
    }

    public class Camera : Component
    {
        public float fieldOfView = 60;
        public int pixelWidth = 800, pixelHeight = 600;

        public static Camera main => Engine.Components().OfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera");

        public Ray ScreenPointToRay(Vector3 pos)
        {
            float scale = MathF.Tan(fieldOfView * MathF.PI / 360) / (pixelHeight / 2f);
            var local = new Vector3((pos.x - pixelWidth / 2f) * scale, (pos.y - pixelHeight / 2f) * scale, 1);
            return new Ray(transform.position, transform.rotation * local);
        }
    }
}
