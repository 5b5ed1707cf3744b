// Stand-in for TextMesh Pro's TMP_Text and TextMeshProUGUI (not the real library): hold their string ("" when empty, never null) and color; nothing is drawn.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Text : Graphic
    {
        [SerializeField] private string m_String = "";

        public string text { get { return m_String; } set { m_String = value ?? ""; } }
    }

    public class TextMeshProUGUI : TMP_Text { }
}
