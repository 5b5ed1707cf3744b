// Stand-in for Unity UI's Slider (not the real engine): a value kept in 0..1.
namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        [SerializeField] private float m_Position;

        public float value { get { return m_Position; } set { m_Position = Mathf.Clamp01(value); } }

        public void SetValueWithoutNotify(float input) { value = input; }
    }
}
