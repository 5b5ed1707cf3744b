// Stand-in for Unity's UnityEngine.Renderer, MeshRenderer and Material (not the real engine): a renderer holds a material; a material holds its texture offset. Nothing is drawn.
namespace UnityEngine
{
    public class Renderer : Component
    {
        [SerializeField] Material m_Material;

        public Material material
        {
            get { if (m_Material is null) m_Material = new Material(); return m_Material; }
            set { m_Material = value; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class Material : Object
    {
        public Vector2 mainTextureOffset { get; set; }
    }
}
