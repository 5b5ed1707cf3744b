// Stand-in for Unity UI's Graphic (not the real engine): the base of Image, Text and TMP text; holds a color, nothing is drawn.
namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        [SerializeField] private Color m_Color = Color.white;

        public virtual Color color { get { return m_Color; } set { m_Color = value; } }

        /// <summary>UI objects carry a RectTransform as their transform.</summary>
        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }
}
