// Stand-in for TextMesh Pro's TMP_InputField (not the real library): holds the text typed in; nothing is drawn.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_InputField : Selectable
    {
        [SerializeField] private string m_Text = "";

        public string text { get { return m_Text; } set { m_Text = value ?? ""; } }

        public void SetTextWithoutNotify(string input) { m_Text = input ?? ""; }
    }
}
