// Stand-in for Unity UI's legacy Text (not the real engine): holds its string ("" when empty, never null); nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        [SerializeField] private string m_String = "";

        public string text { get { return m_String; } set { m_String = value ?? ""; } }
    }
}
