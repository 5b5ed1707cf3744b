// Stand-in for TextMesh Pro's TMP_Dropdown (not the real library): the game only declares a field of this type.
using UnityEngine.UI;

namespace TMPro
{
    /// <summary>
    /// Has no options or value, unlike TextMesh Pro.
    /// </summary>
    public class TMP_Dropdown : Selectable { }
}
