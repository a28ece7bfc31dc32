// Stand-in for the Unity engine's built-in components and assets that the game's scripts use:
// cameras and picking on box colliders, renderers and materials, sound, animation, particles, the
// old GUI elements, gizmos and Graphics.Blit. Nothing is drawn, simulated or played aloud.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main => Engine.Objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        // A perspective camera with a 60 degree vertical field of view; p has its origin bottom left.
        public Ray ScreenPointToRay(Vector3 p)
        {
            float tan = (float)Math.Tan(Math.PI / 6), aspect = (float)Screen.width / Screen.height;
            Vector3 local = new Vector3((2 * p.x / Screen.width - 1) * tan * aspect, (2 * p.y / Screen.height - 1) * tan, 1);
            return new Ray(transform.position, transform.rotation * local);
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        // The nearest enabled box collider, on an active object, that the ray crosses in front of its origin.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float best = float.MaxValue;
            foreach (BoxCollider box in Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<BoxCollider>()))
            {
                if (!box.enabled) continue;
                Vector3 c = box.transform.position + box.center, s = box.transform.localScale;
                Vector3 half = new Vector3(box.size.x * s.x, box.size.y * s.y, box.size.z * s.z) / 2;
                float near = 0, far = float.MaxValue;
                float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
                float[] lo = { c.x - half.x, c.y - half.y, c.z - half.z }, hi = { c.x + half.x, c.y + half.y, c.z + half.z };
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    if (Math.Abs(d[i]) < 1e-9f) { if (o[i] < lo[i] || o[i] > hi[i]) near = float.MaxValue; continue; }
                    float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && near < best) { best = near; hitInfo = new RaycastHit { collider = box }; }
            }
            return hitInfo.collider != null;
        }
    }

    public class Collider : Behaviour { }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public class Collision
    {
        public Collider collider;
        public Collision(Collider collider) { this.collider = collider; }
    }

    public class Rigidbody : Component
    {
        public bool freezeRotation;
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;
        internal Material instance;

        // The first read makes this renderer's own copy of the shared material.
        public Material material
        {
            get => instance ??= new Material(sharedMaterial ?? new Material((Shader)null) { name = "Default-Material" }) { name = (sharedMaterial?.name ?? "Default-Material") + " (Instance)" };
            set => instance = value;
        }
    }

    public class MeshRenderer : Renderer { }

    public class Shader : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        public Shader shader;
        public Texture mainTexture;
        public Color color = Color.white;
        public Material(Shader shader) { this.shader = shader; name = shader?.name ?? ""; }
        public Material(Material source) { name = source.name; shader = source.shader; mainTexture = source.mainTexture; color = source.color; }
        public void SetTexture(string name, Texture texture) => textures[name] = texture;
        public Texture GetTexture(string name) => textures.TryGetValue(name, out Texture t) ? t : null;
        // Stand-in only: the names that textures were set under.
        public string[] GetTexturePropertyNames() => textures.Keys.ToArray();
    }

    public class Texture : Object { }
    public class RenderTexture : Texture { }
    public class AudioClip : Object { }
    public class Font : Object { }
    public class GUIStyle { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Animator : Behaviour
    {
        // Stand-in only: the state last played.
        public string state { get; private set; }
        public void Play(string stateName) => state = stateName;
    }

    public class ParticleEmitter : Component
    {
        public bool emit;
    }

    public class GUIText : Behaviour
    {
        public string text = "";
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
    }

    public static class Gizmos
    {
        public static Color color = Color.white;
        public static void DrawLine(Vector3 from, Vector3 to) => Console.WriteLine($"Gizmos line {from} -> {to} {color}");
    }

    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
    }
}
