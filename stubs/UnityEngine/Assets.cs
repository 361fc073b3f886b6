// Stand-in for Unity's asset types (text, textures, materials, sounds, animation clips): blank, since assets are not shipped.
namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] content;
        public TextAsset() : this(new byte[0]) { }
        internal TextAsset(byte[] content) { this.content = content; }
        public string text { get { return System.Text.Encoding.UTF8.GetString(content); } }
        public byte[] bytes { get { return content; } }
    }

    public class Texture : Object { }

    public enum TextureWrapMode { Repeat, Clamp }

    public class RenderTexture : Texture
    {
        public readonly int width, height;
        public TextureWrapMode wrapMode;
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public int renderQueue = 2000;
    }

    public class AudioClip : Object
    {
        /// <summary>Seconds of sound: none, the clip is blank.</summary>
        public float length { get { return 0f; } }
    }

    public class AnimationClip : Object
    {
        public float length { get { return 0f; } }
    }
}
