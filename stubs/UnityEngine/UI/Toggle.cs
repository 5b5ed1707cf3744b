// Stand-in for Unity UI's Toggle (not the real engine): holds isOn.
namespace UnityEngine.UI
{
    public class Toggle : Selectable
    {
        public bool isOn { get; set; }
    }
}
