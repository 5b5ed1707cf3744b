// Stand-in for Unity UI's Graphic (not the real engine): the base of Image, Text and TMP text; holds a color, nothing is drawn.
namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        [field: SerializeField] public Color color { get; set; } = Color.white;

        /// <summary>UI objects carry a RectTransform as their transform.</summary>
        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }
}
