// Stand-in for Unity's renderers, art and sound: they keep the values that scripts set, and draw
// and play nothing. Sprites and clips are blank, named placeholders. Not Unity itself.

namespace UnityEngine
{
    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class Material : Object
    {
        /// <summary>
        /// SetColor changes this only for "_Color" and ignores every other property name here,
        /// whereas Unity's SetColor stores a colour under any name the material's shader has.
        /// </summary>
        public Color color = Color.white;
        /// <summary>"_Color" is the material's main colour.</summary>
        public void SetColor(string propertyName, Color value) { if (propertyName == "_Color") color = value; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material own;
        /// <summary>The renderer's own material, made on first use.</summary>
        public Material material { get { return own ?? (own = new Material()); } }
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

    public class Camera : Behaviour
    {
        public Color backgroundColor = Color.black;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public int cullingMask = -1;
    }

    /// <summary>Plays nothing; Play records the clip's name.</summary>
    public class Animation : Behaviour
    {
        public string clipName = "";
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Both Play overloads always return true here and play nothing; Unity's return false when
        /// there is no default clip or no clip of the given name.
        /// </summary>
        public bool Play() { isPlaying = true; if (clipName == "") clipName = "default"; return true; }
        public bool Play(string animation) { clipName = animation; isPlaying = true; return true; }
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
        public float emissionRate = 10;
        public float playbackSpeed = 1;
        public Color startColor = Color.white;
        public float startSize = 1;
        public bool isPlaying { get; private set; } = true;

        public struct EmissionModule
        {
            internal ParticleSystem system;
            public float rate { get { return system.emissionRate; } set { system.emissionRate = value; } }
        }

        public EmissionModule emission { get { return new EmissionModule { system = this }; } }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
    }

    public class AudioSource : Behaviour
    {
        float level = 1;
        public AudioClip clip;
        public float pitch = 1;
        public bool mute;
        public bool isPlaying { get; private set; }
        /// <summary>Kept in 0..1, as in Unity.</summary>
        public float volume { get { return level; } set { level = Mathf.Clamp01(value); } }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1;
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    /// <summary>Draws nothing.</summary>
    public static class GUILayout
    {
        public static void BeginArea(Rect screenRect) { }
        public static void EndArea() { }
        public static void Label(string text) { }
    }
}
