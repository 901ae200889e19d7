// Stands in for Unity's rendering types (Renderer, Mesh, Material, Shader, textures, lights, LOD, Graphics): they hold values and draw nothing.
using System.Collections.Generic;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material m_Material;
        bool m_Instanced;

        public Material sharedMaterial { get { return m_Material; } set { m_Material = value; m_Instanced = false; } }
        // As in Unity, reading material gives this renderer its own copy of the shared material.
        public Material material
        {
            get
            {
                if (!m_Instanced && m_Material != null) { m_Material = new Material(m_Material); m_Instanced = true; }
                return m_Material;
            }
            set { m_Material = value; m_Instanced = true; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }
    }

    public sealed class Mesh : Object
    {
        readonly List<Vector3> m_Vertices = new List<Vector3>();

        public Vector2[] uv { get; set; } = new Vector2[0];
        public int[] triangles { get; set; } = new int[0];
        public void GetVertices(List<Vector3> vertices) { vertices.Clear(); vertices.AddRange(m_Vertices); }
        public void SetVertices(List<Vector3> inVertices) { m_Vertices.Clear(); m_Vertices.AddRange(inVertices); }
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();
        readonly Dictionary<string, Vector4> m_Vectors = new Dictionary<string, Vector4>();

        Material() { }
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            m_Floats = new Dictionary<string, float>(source.m_Floats);
            m_Vectors = new Dictionary<string, Vector4>(source.m_Vectors);
        }

        public Shader shader { get; set; }
        public void SetFloat(string name, float value) { m_Floats[name] = value; }
        public void SetVector(string name, Vector4 value) { m_Vectors[name] = value; }
        public Vector4 GetVector(string name) { return m_Vectors.TryGetValue(name, out Vector4 v) ? v : Vector4.zero; }
        public void SetColor(string name, Color value) { m_Vectors[name] = value; }
    }

    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
        static readonly HashSet<string> s_DisabledKeywords = new HashSet<string>();

        /// <summary>
        /// Always true in this stub, whatever the device; Unity reports whether the graphics card
        /// can run the shader.
        /// </summary>
        public bool isSupported { get { return true; } }

        // Every shader name is known: the art is a blank placeholder.
        public static Shader Find(string name)
        {
            if (!s_Shaders.TryGetValue(name, out Shader s)) s_Shaders[name] = s = new Shader { name = name };
            return s;
        }
        /// <summary>
        /// Keywords are only recorded in a set that nothing here reads, so no shader variant
        /// changes as it would in Unity.
        /// </summary>
        public static void DisableKeyword(string keyword) { s_DisabledKeywords.Add(keyword); }
        public static void EnableKeyword(string keyword) { s_DisabledKeywords.Remove(keyword); }
    }

    public class Texture : Object
    {
        public static int anisoMinLevel { get; private set; } = 1;
        public static int anisoMaxLevel { get; private set; } = 16;

        public int width { get; set; }
        public int height { get; set; }

        public static void SetGlobalAnisotropicFilteringLimits(int forcedMin, int globalMax)
        {
            anisoMinLevel = forcedMin;
            anisoMaxLevel = globalMax;
        }
    }

    public class RenderTexture : Texture { }

    public sealed class Light : Behaviour { }

    public sealed class LensFlare : Behaviour { }

    public sealed class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Nothing here resets isPlaying, so it stays true after Play; in Unity it turns false once
        /// the system stops or finishes.
        /// </summary>
        public void Play() { isPlaying = true; }
    }

    public struct LOD
    {
        public float screenRelativeTransitionHeight;
        public Renderer[] renderers;

        public LOD(float screenRelativeTransitionHeight, Renderer[] renderers)
        {
            this.screenRelativeTransitionHeight = screenRelativeTransitionHeight;
            this.renderers = renderers;
        }
    }

    public class LODGroup : Component
    {
        LOD[] m_LODs = new LOD[0];

        public bool enabled { get; set; } = true;
        public LOD[] GetLODs()
        {
            LOD[] copy = new LOD[m_LODs.Length];
            for (int i = 0; i < copy.Length; i++)
                copy[i] = new LOD(m_LODs[i].screenRelativeTransitionHeight, (Renderer[])m_LODs[i].renderers?.Clone());
            return copy;
        }
        public void SetLODs(LOD[] lods) { m_LODs = (LOD[])lods.Clone(); }
    }

    public static class Graphics
    {
        /// <summary>
        /// Both Blit overloads leave dest untouched, unlike Unity, which renders source into dest,
        /// through mat when one is given.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
        public static void DrawMeshInstanced(Mesh mesh, int submeshIndex, Material material, Matrix4x4[] matrices, int count,
            MaterialPropertyBlock properties, ShadowCastingMode castShadows, bool receiveShadows, int layer, Camera camera) { }
    }

    public sealed class MaterialPropertyBlock { }

    public static class RenderSettings
    {
        public static float fogDensity { get; set; } = 0.01f;
        public static float fogStartDistance { get; set; }
        public static float fogEndDistance { get; set; } = 300f;
    }

    public enum ShadowQuality { Disable, HardOnly, All }

    public static class QualitySettings
    {
        public static float lodBias { get; set; } = 1f;
        public static ShadowQuality shadows { get; set; } = ShadowQuality.All;
    }

    public static class SystemInfo
    {
        /// <summary>
        /// Both capabilities are fixed at true here; Unity reads them from the running hardware.
        /// </summary>
        public static bool supportsInstancing { get { return true; } }
        public static bool supportsImageEffects { get { return true; } }
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawCube(Vector3 center, Vector3 size) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
        public static void DrawSphere(Vector3 center, float radius) { }
    }
}
