// Stand-in for Unity's camera and rendering types, written for this game; nothing is drawn.
// Cameras project world points onto the 1080 x 1920 screen, renderers hear OnBecameVisible and
// OnBecameInvisible as they enter or leave the main camera's view, and textures hold real pixels
// that EncodeToPNG writes as a PNG file.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        [SerializeField]
        private float m_FieldOfView = 60;
        private static readonly List<Camera> all = new List<Camera>();

        public Camera()
        {
            all.Add(this);
        }

        public float fieldOfView
        {
            get { return m_FieldOfView; }
            set { m_FieldOfView = value; }
        }

        public float aspect
        {
            // Fixed to the stub's 1080 by 1920 screen. Unity lets aspect be set and otherwise
            // takes it from the camera's viewport on screen.
            get { return (float)Screen.width / Screen.height; }
        }

        /// <summary>
        /// The first enabled camera tagged MainCamera that is active in the scene.
        /// </summary>
        public static Camera main
        {
            get
            {
                all.RemoveAll(c => c.destroyed);
                return all.FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera") && c.gameObject.activeInHierarchy);
            }
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float tan = Mathf.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad);
            float depth = Mathf.Abs(v.z) < 1e-6f ? 1e-6f : v.z;
            float x = v.x / (depth * tan * aspect);
            float y = v.y / (depth * tan);
            return new Vector3((x + 1) * 0.5f, (y + 1) * 0.5f, v.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = WorldToViewportPoint(position);
            return new Vector3(p.x * Screen.width, p.y * Screen.height, p.z);
        }

        /// <summary>
        /// Whether a sphere around the point lies at least partly in front of the camera and inside
        /// the screen.
        /// </summary>
        internal bool Sees(Vector3 center, float radius)
        {
            Vector3 p = WorldToViewportPoint(center);
            if (p.z + radius <= 0.3f)
            {
                return false;
            }
            float margin = radius / (Mathf.Max(p.z, 0.3f) * Mathf.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad) * 2);
            return p.x >= -margin && p.x <= 1 + margin && p.y >= -margin && p.y <= 1 + margin;
        }
    }

    public class Renderer : Component
    {
        [SerializeField]
        private bool m_Enabled = true;
        [SerializeField]
        private Material m_SharedMaterial;
        private bool visible;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        public Material sharedMaterial
        {
            get { return m_SharedMaterial; }
            set { m_SharedMaterial = value; }
        }

        internal virtual float Radius
        {
            get
            {
                MeshFilter filter = GetComponent<MeshFilter>();
                float size = filter != null && filter.sharedMesh != null ? filter.sharedMesh.Radius : 0.5f;
                Vector3 s = transform.lossyScale;
                return size * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
            }
        }

        /// <summary>
        /// Sends OnBecameVisible/OnBecameInvisible to the behaviours that listen, when their
        /// object's renderer enters or leaves the main camera's view.
        /// </summary>
        internal static void UpdateVisibility()
        {
            Camera camera = Camera.main;
            // Unity sends these when a renderer becomes visible to any camera, the Scene view's
            // included. This stub checks only Camera.main against a bounding sphere.
            foreach (GameObject go in Engine.VisibilityListeners())
            {
                Renderer renderer = go.GetComponent<Renderer>();
                if (renderer == null)
                {
                    continue;
                }
                bool now = camera != null && renderer.enabled && go.activeInHierarchy && camera.Sees(renderer.transform.position, renderer.Radius);
                if (now != renderer.visible)
                {
                    renderer.visible = now;
                    foreach (MonoBehaviour behaviour in go.GetComponents<MonoBehaviour>())
                    {
                        Engine.Send(behaviour, now ? "OnBecameVisible" : "OnBecameInvisible");
                    }
                }
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
        [SerializeField]
        private Mesh m_Mesh;

        public Mesh sharedMesh
        {
            get { return m_Mesh; }
            set { m_Mesh = value; }
        }
    }

    public class SpriteRenderer : Renderer
    {
        [SerializeField]
        private Color m_Color = Color.white;

        public Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }
    }

    public class MeshFilter : Component
    {
        [SerializeField]
        private Mesh m_Mesh;

        public Mesh sharedMesh
        {
            get { return m_Mesh; }
            set { m_Mesh = value; }
        }

    }

    public class ParticleSystem : Component
    {
    }

    public sealed class Mesh : Object
    {
        private Vector3[] m_Vertices = new Vector3[0];
        private readonly List<int[]> m_SubMeshes = new List<int[]> { new int[0] };

        public Vector3[] vertices
        {
            get { return (Vector3[])m_Vertices.Clone(); }
            set { m_Vertices = (Vector3[])value.Clone(); }
        }

        public int vertexCount
        {
            get { return m_Vertices.Length; }
        }

        public int[] triangles
        {
            get { return m_SubMeshes.SelectMany(t => t).ToArray(); }
            set
            {
                m_SubMeshes.Clear();
                m_SubMeshes.Add((int[])value.Clone());
            }
        }

        public int subMeshCount
        {
            get { return m_SubMeshes.Count; }
            set
            {
                while (m_SubMeshes.Count < value)
                {
                    m_SubMeshes.Add(new int[0]);
                }
                m_SubMeshes.RemoveRange(value, m_SubMeshes.Count - value);
            }
        }

        public int[] GetTriangles(int submesh)
        {
            return (int[])m_SubMeshes[submesh].Clone();
        }

        public void SetTriangles(int[] triangles, int submesh)
        {
            m_SubMeshes[submesh] = (int[])triangles.Clone();
        }

        internal float Radius
        {
            get { return m_Vertices.Length == 0 ? 0.5f : m_Vertices.Max(v => v.magnitude); }
        }
    }

    public class Material : Object
    {
        [SerializeField]
        private Texture m_MainTexture;

        public Texture mainTexture
        {
            get { return m_MainTexture; }
            set { m_MainTexture = value; }
        }
    }

    public class Sprite : Object
    {
    }

    public enum TextureFormat
    {
        ARGB32 = 5,
    }

    public class Texture : Object
    {
        public virtual int width { get; protected set; }
        public virtual int height { get; protected set; }
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active { get; set; }

        /// <summary>
        /// depth is ignored here. Unity creates a depth buffer with that many bits.
        /// </summary>
        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Texture2D : Texture
    {
        private readonly Color32[] pixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.ARGB32, false)
        {
        }

        /// <summary>
        /// format and mipChain are ignored. Pixels are always kept as Color32, while Unity stores
        /// the chosen format and may add mipmaps.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
            pixels = new Color32[width * height];
        }

        /// <summary>
        /// Copies the given rectangle of the screen (or the active render texture) into the
        /// texture; nothing is drawn here, so the screen is black.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = 0; y < (int)source.height && destY + y < height; y++)
            {
                for (int x = 0; x < (int)source.width && destX + x < width; x++)
                {
                    pixels[(destY + y) * width + destX + x] = new Color32(0, 0, 0, 255);
                }
            }
        }

        /// <summary>
        /// Does nothing in this stub. In Unity it uploads the changed pixels to the graphics card.
        /// </summary>
        public void Apply()
        {
        }

        public byte[] EncodeToPNG()
        {
            return Png.Encode(width, height, pixels);
        }
    }

    public static class ScreenCapture
    {
        public static void CaptureScreenshot(string filename)
        {
            // Unity saves the capture after the frame has rendered. This stub writes the file at
            // once, and its pixels are all black.
            var screen = new Texture2D(Screen.width, Screen.height);
            screen.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
            File.WriteAllBytes(filename, screen.EncodeToPNG());
        }
    }

    /// <summary>
    /// Writes RGBA pixels (bottom row first, as Unity keeps them) as a PNG file.
    /// </summary>
    internal static class Png
    {
        private static readonly uint[] crcTable = Enumerable.Range(0, 256).Select(n =>
        {
            uint c = (uint)n;
            for (int k = 0; k < 8; k++)
            {
                c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
            }
            return c;
        }).ToArray();

        internal static byte[] Encode(int width, int height, Color32[] pixels)
        {
            var raw = new MemoryStream();
            for (int y = height - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                for (int x = 0; x < width; x++)
                {
                    Color32 c = pixels[y * width + x];
                    raw.Write(new[] { c.r, c.g, c.b, c.a }, 0, 4);
                }
            }
            var compressed = new MemoryStream();
            using (var z = new ZLibStream(compressed, CompressionLevel.Fastest, true))
            {
                raw.Position = 0;
                raw.CopyTo(z);
            }
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            var header = new List<byte>();
            header.AddRange(BigEndian(width));
            header.AddRange(BigEndian(height));
            header.AddRange(new byte[] { 8, 6, 0, 0, 0 });
            Chunk(png, "IHDR", header.ToArray());
            Chunk(png, "IDAT", compressed.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        private static byte[] BigEndian(int value)
        {
            return new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }

        private static void Chunk(Stream s, string type, byte[] data)
        {
            s.Write(BigEndian(data.Length), 0, 4);
            byte[] typeBytes = System.Text.Encoding.ASCII.GetBytes(type);
            s.Write(typeBytes, 0, 4);
            s.Write(data, 0, data.Length);
            uint crc = 0xFFFFFFFFu;
            foreach (byte b in typeBytes.Concat(data))
            {
                crc = crcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
            }
            s.Write(BigEndian((int)(crc ^ 0xFFFFFFFFu)), 0, 4);
        }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }

        /// <summary>
        /// Both draw nothing in this stub. Unity draws them in the Scene view.
        /// </summary>
        public static void DrawIcon(Vector3 center, string name)
        {
        }

        public static void DrawWireSphere(Vector3 center, float radius)
        {
        }
    }

    public static class GUI
    {
        /// <summary>
        /// Toolbar and SelectionGrid return the passed selection, and Button always returns false,
        /// since this stub takes no clicks. In Unity they reflect the user's clicks.
        /// </summary>
        public static int Toolbar(Rect position, int selected, string[] texts)
        {
            return selected;
        }

        public static void Label(Rect position, string text)
        {
        }

        public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount)
        {
            return selected;
        }

        public static bool Button(Rect position, string text)
        {
            return false;
        }

        public static void DrawTexture(Rect position, Texture image)
        {
        }
    }
}
