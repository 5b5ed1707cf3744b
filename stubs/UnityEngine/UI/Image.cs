// Stand-in for Unity UI's Image (not the real engine): holds its sprite and fill amount; nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : Graphic
    {
        [field: SerializeField] public Sprite sprite { get; set; }
        /// <summary>
        /// Stored unclamped here; Unity's Image clamps fillAmount to 0..1.
        /// </summary>
        [field: SerializeField] public float fillAmount { get; set; } = 1f;
    }
}
