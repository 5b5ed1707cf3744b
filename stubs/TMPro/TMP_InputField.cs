// Stand-in for TextMesh Pro's TMP_InputField (not the real library): holds the text typed in; nothing is drawn.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_InputField : Selectable
    {
        [SerializeField] private string m_String = "";

        public string text { get { return m_String; } set { m_String = value ?? ""; } }

        /// <summary>
        /// No change event exists here.
        /// </summary>
        public void SetTextWithoutNotify(string input) { text = input; }
    }
}
