// Stand-in for Unity's built-in components and assets: Transform, Collider and Physics.Raycast,
// Renderer, SpriteRenderer, Material, Camera, AudioSource, Animation and the clips and textures they
// hold, and Gizmos. Nothing is drawn or heard here: each keeps the state the scripts set and read.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 position { get; set; }

        public Quaternion rotation { get; set; } = Quaternion.identity;

        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 up => rotation * Vector3.up;

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }
    }

    /// <summary>Taken as a box at its transform's position, with the transform's localScale as its size.</summary>
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);
        }

        /// <summary>The nearest hit within maxDistance on an enabled collider of an active object; layers are not kept here.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float nearest = float.PositiveInfinity;
            Vector3 ray = direction.normalized;
            foreach (GameObject box in SceneManager.GetActiveScene().objects)
            {
                Collider collider = box.GetComponent<Collider>();
                if (collider != null && collider.enabled && box.activeSelf
                    && Enter(box.transform, origin, ray, out float distance, out Vector3 normal)
                    && distance <= maxDistance && distance < nearest)
                {
                    nearest = distance;
                    hitInfo = new RaycastHit { point = origin + ray * distance, normal = normal };
                }
            }
            return nearest <= maxDistance;
        }

        /// <summary>Where a ray from outside enters the box, by its three pairs of faces.</summary>
        private static bool Enter(Transform box, Vector3 origin, Vector3 ray, out float enter, out Vector3 normal)
        {
            enter = float.NegativeInfinity;
            normal = Vector3.zero;
            float exit = float.PositiveInfinity;
            for (int axis = 0; axis < 3; axis++)
            {
                // The box is always axis-aligned here and ignores the transform's rotation,
                // whereas Unity's colliders turn with their object.
                float half = Math.Abs(box.localScale[axis]) / 2f;
                float low = box.position[axis] - half - origin[axis], high = box.position[axis] + half - origin[axis];
                if (ray[axis] == 0f)
                {
                    if (low > 0f || high < 0f)
                    {
                        return false;
                    }
                    continue;
                }
                float near = Math.Min(low / ray[axis], high / ray[axis]);
                if (near > enter)
                {
                    enter = near;
                    float side = ray[axis] > 0f ? -1f : 1f;
                    normal = new Vector3(axis == 0 ? side : 0f, axis == 1 ? side : 0f, axis == 2 ? side : 0f);
                }
                exit = Math.Min(exit, Math.Max(low / ray[axis], high / ray[axis]));
            }
            return enter >= 0f && enter <= exit;
        }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public void SetTextureOffset(string name, Vector2 value)
        {
            offsets[name] = value;
        }

        public Vector2 GetTextureOffset(string name)
        {
            return offsets.TryGetValue(name, out Vector2 value) ? value : Vector2.zero;
        }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;

        public Material[] materials { get; set; } = new Material[0];
    }

    public class SpriteRenderer : Renderer
    {
        public Color color { get; set; } = Color.white;
    }

    public class Camera : Behaviour
    {
        /// <summary>The enabled camera on an active object tagged "MainCamera".</summary>
        public static Camera main => SceneManager.GetActiveScene().objects
            .Where(o => o.activeSelf && o.tag == "MainCamera")
            .Select(o => o.GetComponent<Camera>())
            .FirstOrDefault(c => c != null && c.enabled);
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1f;

        public AudioClip clip { get; set; }

        public bool isPlaying { get; private set; }

        public void Play()
        {
            // Once set, isPlaying stays true for good, even with no clip; in Unity it turns false
            // when the clip ends or playback stops, and Play with no clip plays nothing.
            isPlaying = true;
        }
    }

    public class Texture : Object
    {
    }

    public class AnimationClip : Object
    {
    }

    public class AnimationState
    {
        public float speed { get; set; } = 1f;
    }

    public class Animation : Behaviour
    {
        private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        private string playing;

        public AnimationClip clip { get; set; }

        public AnimationState this[string name] => states.TryGetValue(name, out AnimationState state) ? state : null;

        public void AddClip(AnimationClip clip, string newName)
        {
            states[newName] = new AnimationState();
        }

        public bool Play()
        {
            playing = clip?.name;
            return clip != null;
        }

        public bool Play(string animation)
        {
            // Any name is accepted and reported as playing, while Unity's Play returns false for a
            // name that has no clip added.
            playing = animation;
            return true;
        }

        public bool IsPlaying(string name) => playing != null && playing == name;
    }

    /// <summary>Nothing is drawn here.</summary>
    public static class Gizmos
    {
        public static void DrawSphere(Vector3 center, float radius)
        {
        }

        public static void DrawRay(Ray r)
        {
        }
    }
}
