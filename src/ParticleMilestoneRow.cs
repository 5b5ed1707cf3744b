/*
 * Fills one row of a particle milestone list in one of three styles. A reached milestone shows
 * plainly with its bonus icon. The next milestone is greyed but still shows its icon and
 * description. Any later one is greyed, with a question mark icon and a hidden description.
 * ShowEmpty blanks the row instead.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ParticleMilestoneRow : MonoBehaviour {
    public TextMeshProUGUI particlesRequiredText;
    public Image bonusIcon;
    public TextMeshProUGUI bonusDescription;

    public void LoadMilestone(ParticleMilestone milestone, bool next) {
        // Undoes ShowEmpty, which leaves the icon clear.
        bonusIcon.color = Color.white;
        if (milestone.reached) {
            particlesRequiredText.text = milestone.particlesRequired.ToString("n0");
            bonusIcon.sprite = CustomFunctions.GetGlobalModIcon(milestone.bonusType);
            bonusDescription.text = milestone.bonusDesc;
        }
        else if (next) {
            particlesRequiredText.text = "<color=grey>" + milestone.particlesRequired.ToString("n0") + "</color>";
            bonusIcon.sprite = CustomFunctions.GetGlobalModIcon(milestone.bonusType);
            bonusDescription.text = "<color=grey>" + milestone.bonusDesc + "</color>";
        } else {
            particlesRequiredText.text = "<color=grey>" + milestone.particlesRequired.ToString("n0") + "</color>";
            bonusIcon.sprite = Resources.Load<Sprite>("Icons/UI/questionMark");
            bonusDescription.text = "<color=grey>??????</color>";
        }
    }

    //when no more milestones left to show, show an empty row
    public void ShowEmpty() {
        bonusIcon.color = Color.clear;
        particlesRequiredText.text = "";
        bonusDescription.text = "";
    }
}
