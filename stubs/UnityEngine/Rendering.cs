// Stand-in for the Unity 4 engine (UnityEngine.dll): rendering, particles, colliders and audio. Nothing is
// drawn or played; each part keeps the values set on it (colours, textures, text, enabled flags, the
// clip last played), which is what the game's scripts read back.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { }

    public class AudioClip : Object { }

    public class GUISkin : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public Material() { name = "Material"; }

        public Material(Material source)
        {
            name = source.name;
            colors = new Dictionary<string, Color>(source.colors);
            floats = new Dictionary<string, float>(source.floats);
            textures = new Dictionary<string, Texture>(source.textures);
            offsets = new Dictionary<string, Vector2>(source.offsets);
        }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

        public void SetColor(string property, Color value) { colors[property] = value; }
        public Color GetColor(string property) { Color c; return colors.TryGetValue(property, out c) ? c : Color.white; }
        public void SetFloat(string property, float value) { floats[property] = value; }
        public void SetTexture(string property, Texture value) { textures[property] = value; }
        public void SetTextureOffset(string property, Vector2 value) { offsets[property] = value; }
        public Vector2 GetTextureOffset(string property) { Vector2 v; return offsets.TryGetValue(property, out v) ? v : Vector2.zero; }
    }

    /// <summary>
    /// Shares its materials with its clones until a script asks for <c>material</c> or
    /// <c>materials</c>, which gives this renderer copies of its own, as the engine does.
    /// </summary>
    public class Renderer : Component
    {
        Material[] shared = new Material[0];
        bool instanced;

        public bool enabled { get; set; } = true;

        public Material sharedMaterial
        {
            get { return shared.Length > 0 ? shared[0] : null; }
            set { shared = new Material[] { value }; instanced = false; }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])shared.Clone(); }
            set { shared = (Material[])value.Clone(); instanced = false; }
        }

        public Material material
        {
            get { return materials.Length > 0 ? materials[0] : null; }
            set { sharedMaterial = value; }
        }

        public Material[] materials
        {
            get
            {
                if (!instanced)
                {
                    for (int i = 0; i < shared.Length; i++)
                        if (shared[i] != null) shared[i] = new Material(shared[i]);
                    instanced = true;
                }
                return shared;
            }
            set { sharedMaterials = value; }
        }

        internal override void OnCloned() { shared = (Material[])shared.Clone(); instanced = false; }
    }

    public class LineRenderer : Renderer
    {
        public float startWidth, endWidth;
        public Vector3[] positions = new Vector3[0];

        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
        public void SetVertexCount(int count) { System.Array.Resize(ref positions, count); }
        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
    }

    public class TextMesh : Component
    {
        public string text { get; set; } = "";
    }

    public class ParticleSystem : Component
    {
        public float startSize { get; set; } = 1f;
        public Color startColor { get; set; } = Color.white;
        public float emissionRate { get; set; } = 10f;
    }

    /// <summary>Only enabled colliders of active objects can be under the pointer.</summary>
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public enum CameraClearFlags { Skybox = 1, Color = 2 }

    public class Camera : Behaviour
    {
        static Camera mainCamera_;

        /// <summary>The camera that the loaded scene marks as its main one; the host sets it.</summary>
        public static Camera main { get { return mainCamera_; } set { mainCamera_ = value; } }
        public static Camera mainCamera { get { return main; } }

        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public float fieldOfView = 60f;
        public float aspect { get { return Screen.width / (float)Screen.height; } }
    }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
    }

    public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }

    public static class QualitySettings
    {
        public static QualityLevel currentLevel { get; set; } = QualityLevel.Good;
    }

    public class AudioSource : Behaviour
    {
        /// <summary>The clip and volume last played, kept for a reader; nothing sounds.</summary>
        public AudioClip lastPlayedClip;
        public float lastPlayedVolume;
        public int playCount;

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            lastPlayedClip = clip;
            lastPlayedVolume = volumeScale;
            playCount++;
        }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }
}
