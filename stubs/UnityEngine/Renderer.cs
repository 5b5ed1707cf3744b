// Stand-in for Unity's UnityEngine.Renderer, MeshRenderer and Material (not the real engine): a renderer holds a material; a material holds its texture offset. Nothing is drawn.
namespace UnityEngine
{
    public class Renderer : Component
    {
        [SerializeField] Material m_Material;
        [SerializeField] bool m_Enabled = true;

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

        public Material sharedMaterial { get { return m_Material; } set { m_Material = value; } }

        public Material material
        {
            get { if (m_Material is null) m_Material = new Material(); return m_Material; }
            set { m_Material = value; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class Material : Object
    {
        public Material() { name = "Material"; }

        public Material(Material source)
        {
            name = source.name;
            mainTextureOffset = source.mainTextureOffset;
            mainTextureScale = source.mainTextureScale;
            mainTexture = source.mainTexture;
            color = source.color;
        }

        public Vector2 mainTextureOffset { get; set; }
        public Vector2 mainTextureScale { get; set; } = Vector2.one;
        public Texture mainTexture { get; set; }
        public Color color { get; set; } = Color.white;
    }
}
