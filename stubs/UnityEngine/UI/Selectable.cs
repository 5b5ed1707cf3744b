// Stand-in for Unity UI's Selectable (not the real engine): the base of Button, Slider, Toggle and TMP inputs; holds interactable and its target graphic.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        [SerializeField] private bool m_Interactable = true;
        private Graphic m_TargetGraphic;

        public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }

        public Graphic targetGraphic { get { return m_TargetGraphic; } set { m_TargetGraphic = value; } }

        /// <summary>The target graphic as an Image. When none was set it is the Image on this object, added if missing:
        /// a Unity button or slider is made with one, which the editor sets as its target graphic.</summary>
        public Image image
        {
            get
            {
                if (m_TargetGraphic == null)
                    m_TargetGraphic = GetComponent<Image>() ?? gameObject.AddComponent<Image>();
                return m_TargetGraphic as Image;
            }
            set { m_TargetGraphic = value; }
        }

        /// <summary>As in Unity: interactable, and no enabled CanvasGroup on it or above it (up to one that ignores parent groups) turns interaction off.</summary>
        public virtual bool IsInteractable()
        {
            if (!m_Interactable) return false;
            for (Transform t = transform; t != null; t = t.parent)
            {
                bool stop = false;
                foreach (CanvasGroup group in t.GetComponents<CanvasGroup>())
                {
                    if (group.enabled && !group.interactable) return false;
                    if (group.ignoreParentGroups) stop = true;
                }
                if (stop) break;
            }
            return true;
        }

        /// <summary>What Unity checks before a click or drag reaches the widget.</summary>
        protected bool CanBeUsed() { return isActiveAndEnabled && IsInteractable(); }
    }
}
