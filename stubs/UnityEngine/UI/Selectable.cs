// Stand-in for Unity UI's Selectable (not the real engine): the base of Button, Slider, Toggle and TMP inputs; holds interactable.
namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        [field: SerializeField] public bool interactable { get; set; } = true;

        /// <summary>The Image on this object, null when it has none (the scene gives one to the buttons whose image the code colours).</summary>
        public Image image { get { return GetComponent<Image>(); } }
    }
}
