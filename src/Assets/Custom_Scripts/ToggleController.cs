/*
 * Returns the first Toggle found on, searching this object and its children; null if none.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleController : MonoBehaviour
{
    public Toggle GetSelectedToggle()
    {
        // Toggles on inactive objects are skipped.
        Toggle[] toggleList = GetComponentsInChildren<Toggle>();
        foreach (Toggle t in toggleList) {
            if (t.isOn == true)
                return t;
        }
        return null;
    }
}
