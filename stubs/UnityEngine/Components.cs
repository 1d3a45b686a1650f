// Stand-in for the Unity engine's components and assets: plain data that the scripts set and the
// host reads. Nothing is drawn or heard; a sound played is only kept in its AudioSource's list.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        // Slows the body by this fraction of its velocity each second.
        public float drag;
        internal Vector3 force;

        // A force acts over the next frame on a body of mass 1.
        public void AddForce(Vector3 force) { this.force = this.force + force; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        // The stand-in's overlap test treats every collider as a sphere of this radius.
        public float radius = 0.5f;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] materials = { new Material() };

        public Material material { get { return materials[0]; } set { materials[0] = value; } }
        public Material sharedMaterial { get { return materials[0]; } }

        // A clone gets its own copies of the materials.
        internal override Component Copy()
        {
            Renderer copy = (Renderer)base.Copy();
            copy.materials = materials.Select(m => m.Copy()).ToArray();
            return copy;
        }
    }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1, 1);
        public Texture mainTexture;
        public Vector2 mainTextureScale = new Vector2(1, 1);
        Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string property, float value) { floats[property] = value; }

        public float GetFloat(string property) { return floats.TryGetValue(property, out float value) ? value : 0; }

        internal Material Copy()
        {
            Material copy = (Material)MemberwiseClone();
            copy.floats = new Dictionary<string, float>(floats);
            return copy;
        }
    }

    public class Texture : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        float level = 1;
        // The clips played, in order, for the host to read.
        public List<AudioClip> played = new List<AudioClip>();

        public float volume { get { return level; } set { level = Math.Clamp(value, 0f, 1f); } }

        public void PlayOneShot(AudioClip clip) { played.Add(clip); }

        internal override Component Copy()
        {
            AudioSource copy = (AudioSource)base.Copy();
            copy.played = new List<AudioClip>();
            return copy;
        }
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        // The screen rectangle that HitTest answers for.
        public Rect pixelInset;

        public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(screenPosition); }
    }

    public class GUIText : Behaviour
    {
        public string text;
    }

    public class Halo : Behaviour { }

    // A fixed camera: 50 screen pixels to a world unit on x and y, depth kept as z.
    public class Camera : Behaviour
    {
        public static Camera main = new Camera();

        public Vector3 WorldToScreenPoint(Vector3 p) { return new Vector3(p.x * 50, p.y * 50, p.z); }

        public Vector3 ScreenToWorldPoint(Vector3 p) { return new Vector3(p.x / 50, p.y / 50, p.z); }
    }
}
