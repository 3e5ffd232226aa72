// Stand-in for Unity's built-in components and assets (Transform, Camera, colliders, Rigidbody, Light,
// audio, particles, Renderer, Material, Shader); not the real engine. No rendering, sound or physics.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        Transform _parent;

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get { return _parent; }
            set
            {
                // As Unity's setter: the world position and rotation stay.
                Vector3 p = position;
                Quaternion r = rotation;
                if (_parent != null) _parent.children.Remove(this);
                else Player.roots.Remove(gameObject);
                _parent = value;
                if (value != null) value.children.Add(this);
                else Player.roots.Add(gameObject);
                position = p;
                rotation = r;
            }
        }

        internal Transform root
        {
            get { return _parent == null ? this : _parent.root; }
        }

        public Vector3 position
        {
            // No scale is applied: only the parent's position and rotation place the child, unlike
            // Unity, where the parent's scale also multiplies localPosition.
            get { return _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition; }
            set { localPosition = _parent == null ? value : _parent.rotation.inverse * (value - _parent.position); }
        }

        public Quaternion rotation
        {
            get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
            set { localRotation = _parent == null ? value : _parent.rotation.inverse * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }
    }

    /// <summary>Orthographic, size 5 (half the screen height in world units), looking along its forward axis.</summary>
    public class Camera : Behaviour
    {
        /// <summary>
        /// Fixed here: unlike Unity, the camera can be neither switched to perspective nor resized.
        /// </summary>
        const float orthographicSize = 5f;

        public static Camera main
        {
            get { return Player.Active<Camera>().Find(c => c.tag == "MainCamera"); }
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            float unit = Screen.height / 2f / orthographicSize;
            Quaternion r = transform.rotation;
            Vector3 origin = transform.position
                + r * new Vector3((position.x - Screen.width / 2f) / unit, (position.y - Screen.height / 2f) / unit, 0f);
            return new Ray(origin, r * new Vector3(0f, 0f, 1f));
        }
    }

    public class BoxCollider : Component
    {
        public bool enabled = true;
        public Vector3 center;
        public Vector3 size = new Vector3(1f, 1f, 1f);
    }

    public static class Physics
    {
        /// <summary>The nearest enabled, axis-aligned box on an active object that the ray crosses.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default(RaycastHit);
            float best = float.MaxValue;
            foreach (BoxCollider box in Player.Active<BoxCollider>())
            {
                if (!box.enabled) continue;
                // The box's rotation and scale are not applied, and center is added in world axes,
                // unlike Unity, where a BoxCollider turns and scales with its transform.
                Vector3 c = box.transform.position + box.center;
                float near = 0f, far = float.MaxValue;
                if (!Slab(ray.origin.x, ray.direction.x, c.x, box.size.x, ref near, ref far)
                    || !Slab(ray.origin.y, ray.direction.y, c.y, box.size.y, ref near, ref far)
                    || !Slab(ray.origin.z, ray.direction.z, c.z, box.size.z, ref near, ref far)
                    || near >= best)
                {
                    continue;
                }
                best = near;
                hitInfo.point = ray.origin + ray.direction * near;
                hitInfo.distance = near;
                hitInfo.transform = box.transform;
            }
            return best < float.MaxValue;
        }

        static bool Slab(float origin, float direction, float center, float size, ref float near, ref float far)
        {
            float min = center - size / 2f, max = center + size / 2f;
            if (Math.Abs(direction) < 1e-6f) return origin >= min && origin <= max;
            float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }
    }

    public class Rigidbody : Component
    {
        public float maxAngularVelocity = 7f;
        public Vector3 angularVelocity;

        /// <summary>Acceleration: the torque, turned by the body's rotation, times the frame time; capped.</summary>
        public void AddRelativeTorque(Vector3 torque, ForceMode mode)
        {
            // The mode argument is ignored, so every call acts as an acceleration, unlike Unity,
            // where the Force and Impulse modes depend on the body's mass and inertia.
            Vector3 v = angularVelocity + transform.rotation * torque * Time.deltaTime;
            float speed = v.magnitude;
            angularVelocity = speed > maxAngularVelocity ? v * (maxAngularVelocity / speed) : v;
        }
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            // isPlaying changes only through Play and Stop here, unlike Unity, where a source
            // stops by itself when a non-looping clip ends.
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    /// <summary>A named placeholder: no samples.</summary>
    public class AudioClip : Object
    {
    }

    /// <summary>A named placeholder: no pixels.</summary>
    public class Texture : Object
    {
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class Renderer : Component
    {
        Material[] instanced;

        public Material[] sharedMaterials = new Material[0];

        /// <summary>As in Unity, the first read copies the shared materials for this renderer alone.</summary>
        public Material[] materials
        {
            get
            {
                if (instanced == null) instanced = Array.ConvertAll(sharedMaterials, m => new Material(m));
                return instanced;
            }
        }

        public Material material
        {
            get { return materials[0]; }
        }

        // The host's: what the renderer draws with, read without copying.
        internal Material[] current
        {
            get { return instanced ?? sharedMaterials; }
        }
    }

    public class Material : Object
    {
        internal Dictionary<int, float> floats = new Dictionary<int, float>();
        internal Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public Shader shader;

        public Material(Shader shader)
        {
            this.shader = shader;
            name = shader.name;
        }

        internal Material(Material source)
        {
            shader = source.shader;
            name = source.name + " (Instance)";
            floats = new Dictionary<int, float>(source.floats);
            textures = new Dictionary<string, Texture>(source.textures);
        }

        public void SetFloat(string name, float value)
        {
            SetFloat(Shader.PropertyToID(name), value);
        }

        public void SetFloat(int nameID, float value)
        {
            floats[nameID] = value;
        }

        public float GetFloat(string name)
        {
            return GetFloat(Shader.PropertyToID(name));
        }

        public float GetFloat(int nameID)
        {
            return floats.TryGetValue(nameID, out float value) ? value : 0f;
        }

        public void SetTexture(string name, Texture value)
        {
            textures[name] = value;
        }

        public Texture GetTexture(string name)
        {
            return textures.TryGetValue(name, out Texture value) ? value : null;
        }
    }

    public class Shader : Object
    {
        static Dictionary<string, Shader> made = new Dictionary<string, Shader>();
        internal static Dictionary<string, int> ids = new Dictionary<string, int>();

        // The host's: a shader that Find then knows by this name.
        internal Shader(string name)
        {
            this.name = name;
            made[name] = this;
        }

        public static Shader Find(string name)
        {
            return made.TryGetValue(name, out Shader shader) ? shader : null;
        }

        public static int PropertyToID(string name)
        {
            if (!ids.TryGetValue(name, out int id))
            {
                id = ids.Count + 1;
                ids[name] = id;
            }
            return id;
        }
    }
}
