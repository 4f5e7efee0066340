// Stand-in for the Unity engine: Animator, AudioSource, colliders, renderers, textures and the
// Android activity. Nothing is drawn or played; each remembers what it was told.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) { return state == name || state != null && state.EndsWith("." + name); }
        /// <summary>
        /// A tag matches here when the state's name starts with it; in Unity, IsTag compares
        /// against the tag given to the state in the controller.
        /// </summary>
        public bool IsTag(string tag) { return state != null && tag != null && state.StartsWith(tag); }
    }

    /// <summary>Remembers the state last played (or moved to by the controller) and its parameters.</summary>
    public class Animator : Behaviour
    {
        public string state = "";
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        /// <summary>
        /// The state changes at once here, so GetCurrentAnimatorStateInfo reports it straight away;
        /// Unity applies Play on the Animator's next update.
        /// </summary>
        public void Play(string stateName) { state = stateName; }
        public void Play(string stateName, int layer, float normalizedTime) { state = stateName; }
        public void CrossFade(string stateName, float normalizedTransitionDuration) { state = stateName; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { state = state }; }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public void Update(float deltaTime) { }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f, pitch = 1f;
        public void Play() { }
        public void Stop() { }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }
    public class Collider2D : Component { }

    public class Renderer : Component
    {
        Material mat;
        public bool enabled = true;
        public Material material { get { return mat ?? (mat = new Material { name = name }); } set { mat = value; } }
    }
    public class SkinnedMeshRenderer : Renderer { }

    public enum TextureFormat { RGB24 = 3 }

    /// <summary>A blank image of its size; EncodeToPNG writes a real PNG of it.</summary>
    public class Texture2D : Texture
    {
        public int width { get; }
        public int height { get; }
        Texture2D() : this(2, 2) { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }
        /// <summary>
        /// Ignored here, unlike Unity, which copies pixels from the active render target, so
        /// EncodeToPNG writes every channel byte as zero.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }
        public byte[] EncodeToPNG()
        {
            MemoryStream raw = new MemoryStream();
            using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Optimal, true))
                for (int y = 0; y < height; y++) z.Write(new byte[1 + width * 3], 0, 1 + width * 3);
            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            byte[] head = new byte[13];
            BigEndian(head, 0, (uint)width); BigEndian(head, 4, (uint)height);
            head[8] = 8; head[9] = 2;
            Chunk(png, "IHDR", head);
            Chunk(png, "IDAT", raw.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }
        static void BigEndian(byte[] b, int at, uint v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }
        static void Chunk(Stream s, string type, byte[] data)
        {
            byte[] b = new byte[12 + data.Length];
            BigEndian(b, 0, (uint)data.Length);
            for (int i = 0; i < 4; i++) b[4 + i] = (byte)type[i];
            Array.Copy(data, 0, b, 8, data.Length);
            uint crc = 0xFFFFFFFF;
            for (int i = 4; i < 8 + data.Length; i++)
            {
                crc ^= b[i];
                for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320 & (uint)-(int)(crc & 1));
            }
            BigEndian(b, 8 + data.Length, ~crc);
            s.Write(b, 0, b.Length);
        }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active;
        public int depth;
        public RenderTexture(int width, int height, int depth) { this.depth = depth; }
    }

    /// <summary>Java class on the Android side. The activity is not here: see AndroidJavaObject.</summary>
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
        /// <summary>
        /// Any field name gives a new object that only records calls; Unity reads the Java static
        /// field.
        /// </summary>
        public T GetStatic<T>(string fieldName) { return (T)(object)new AndroidJavaObject(fieldName); }
    }

    /// <summary>The Android activity stand-in: each call is printed and recorded, and does nothing
    /// else. Ads, share and billing are not rebuilt: a purchase is never answered, so it stays unpaid.</summary>
    public class AndroidJavaObject
    {
        public static readonly List<string> Calls = new List<string>();
        public AndroidJavaObject(string className, params object[] args) { }
        public void Call(string methodName, params object[] args)
        {
            string line = "android: " + methodName + (args.Length > 0 ? " " + string.Join(" ", args) : "");
            Calls.Add(line);
            EngineLoop.Output(line);
        }
    }
}
