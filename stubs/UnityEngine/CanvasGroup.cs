// Stand-in for Unity's UnityEngine.CanvasGroup (not the real engine): a component holding alpha, interactable and blocksRaycasts. Nothing is drawn.
namespace UnityEngine
{
    public sealed class CanvasGroup : Behaviour
    {
        [SerializeField] float m_Opacity = 1f;

        public float alpha { get { return m_Opacity; } set { m_Opacity = Mathf.Clamp01(value); } }
        [field: SerializeField] public bool interactable { get; set; } = true;
        [field: SerializeField] public bool blocksRaycasts { get; set; } = true;
    }
}
