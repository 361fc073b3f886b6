// Stand-in for Unity's cameras, rays and physics picking: plain perspective/orthographic math from the transform,
// and ray casts against the box colliders of the loaded scenes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, Color = 2, Depth = 3, Nothing = 4 }

    public class Camera : Behaviour
    {
        const float near = 0.3f;
        static readonly List<Camera> all = new List<Camera>();
        public float fieldOfView = 60f;
        public bool orthographic;
        public float orthographicSize = 5f;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public int cullingMask = -1;
        public RenderTexture targetTexture;

        public Camera() { all.Add(this); }

        /// <summary>The first enabled camera tagged "MainCamera" in the loaded scenes, else the first enabled camera.</summary>
        public static Camera main
        {
            get
            {
                all.RemoveAll(c => c.destroyed);
                Camera first = null;
                foreach (Camera c in all)
                {
                    if (!c.isActiveAndEnabled || !Player.InScene(c.gameObject)) continue;
                    if (c.CompareTag("MainCamera")) return c;
                    // Unity's Camera.main is null when no camera is tagged MainCamera, whereas
                    // this stub falls back to the first enabled camera.
                    if (first == null) first = c;
                }
                return first;
            }
        }

        public int pixelWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
        public int pixelHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }
        float aspect { get { return pixelHeight == 0 ? 1f : pixelWidth / (float)pixelHeight; } }
        float halfHeight(float depth) { return orthographic ? orthographicSize : depth * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); }

        /// <summary>Pixels from the bottom left; z is the distance in front of the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float h = halfHeight(v.z);
            if (h == 0f) h = 1e-6f;
            return new Vector3((v.x / (h * aspect) + 1f) * 0.5f * pixelWidth, (v.y / h + 1f) * 0.5f * pixelHeight, v.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float h = halfHeight(position.z);
            var local = new Vector3((2f * position.x / pixelWidth - 1f) * h * aspect, (2f * position.y / pixelHeight - 1f) * h, position.z);
            return transform.position + transform.rotation * local;
        }
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 origin = ScreenToWorldPoint(new Vector3(position.x, position.y, near));
            return new Ray(origin, orthographic ? transform.forward : origin - transform.position);
        }
        public Ray ViewportPointToRay(Vector3 position)
        {
            return ScreenPointToRay(new Vector3(position.x * pixelWidth, position.y * pixelHeight, 0f));
        }
    }

    public struct Ray
    {
        Vector3 o, d;
        public Ray(Vector3 origin, Vector3 direction) { o = origin; d = direction.normalized; }
        public Vector3 origin { get { return o; } }
        public Vector3 direction { get { return d; } }
        public Vector3 GetPoint(float distance) { return o + d * distance; }
    }

    /// <summary>
    /// Only the point and the distance are filled, while Unity's hit also carries the collider, the
    /// transform and the surface normal.
    /// </summary>
    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
    }

    public struct Plane
    {
        readonly Vector3 normal;
        readonly float distance;
        public Plane(Vector3 inNormal, Vector3 inPoint) { normal = inNormal.normalized; distance = -Vector3.Dot(normal, inPoint); }

        /// <summary>Where the ray meets the plane, as a distance along it; false when parallel or behind.</summary>
        public bool Raycast(Ray ray, out float enter)
        {
            float along = Vector3.Dot(ray.direction, normal);
            if (Math.Abs(along) < 1e-6f) { enter = 0f; return false; }
            enter = (-Vector3.Dot(ray.origin, normal) - distance) / along;
            return enter > 0f;
        }
    }

    public abstract class Collider : Component
    {
        public bool enabled = true;
        internal abstract bool Intersect(Ray ray, out float distance);
    }

    /// <summary>A box of the given size around center, in the object's local space.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        internal override bool Intersect(Ray ray, out float distance)
        {
            Vector3 o = transform.InverseTransformPoint(ray.origin);
            Vector3 d = transform.InverseTransformPoint(ray.origin + ray.direction) - o;
            float[] oa = { o.x, o.y, o.z }, da = { d.x, d.y, d.z }, c = { center.x, center.y, center.z }, sz = { size.x, size.y, size.z };
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                float h = Math.Abs(sz[i]) * 0.5f;
                if (Math.Abs(da[i]) < 1e-9f)
                {
                    if (Math.Abs(oa[i] - c[i]) > h) { distance = 0f; return false; }
                    continue;
                }
                float t1 = (c[i] - h - oa[i]) / da[i], t2 = (c[i] + h - oa[i]) / da[i];
                tmin = Math.Max(tmin, Math.Min(t1, t2));
                tmax = Math.Min(tmax, Math.Max(t1, t2));
            }
            distance = tmin;
            return tmin <= tmax && tmin >= 0f;
        }
    }

    public static class Physics
    {
        const int DefaultRaycastLayers = ~(1 << 2);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, DefaultRaycastLayers);
        }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            return Raycast(ray, out hitInfo, maxDistance, DefaultRaycastLayers);
        }
        /// <summary>The nearest enabled collider of an active object on the masked layers, within maxDistance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit { distance = float.PositiveInfinity };
            foreach (GameObject root in Player.Roots())
                foreach (Collider c in root.GetComponentsInChildren<Collider>())
                {
                    float d;
                    if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0 || !c.Intersect(ray, out d)) continue;
                    if (d <= maxDistance && d < hitInfo.distance) hitInfo = new RaycastHit { point = ray.GetPoint(d), distance = d };
                }
            if (hitInfo.distance <= maxDistance) return true;
            hitInfo = new RaycastHit();
            return false;
        }
    }

    public struct LayerMask
    {
        static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };
        int mask;
        public int value { get { return mask; } set { mask = value; } }
        public static implicit operator int(LayerMask m) { return m.mask; }
        public static implicit operator LayerMask(int m) { return new LayerMask { mask = m }; }

        /// <summary>The project's own layers are not shipped: each new name takes the next free user layer (8 up).</summary>
        public static int NameToLayer(string layerName)
        {
            int i = names.IndexOf(layerName);
            if (i >= 0) return i;
            if (names.Count == 32 || string.IsNullOrEmpty(layerName)) return -1;
            // Unity's NameToLayer returns -1 for a name the project does not define, while here
            // the name is given a new layer until all 32 are taken.
            names.Add(layerName);
            return names.Count - 1;
        }
        public static int GetMask(params string[] layerNames)
        {
            int m = 0;
            foreach (string n in layerNames)
            {
                int layer = NameToLayer(n);
                if (layer >= 0) m |= 1 << layer;
            }
            return m;
        }
    }
}
