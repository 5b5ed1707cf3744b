/*
 * Sets up a button for one plot entry. A locked plot gets a disabled button and a placeholder
 * label. An unlocked plot gets its title and the unlocked sprite. Clicking asks GM to open the
 * plot box for that id.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PlotButtonSlot : MonoBehaviour {
    public GameManager GM;
    public PlotProgress plotProgress;
    public Button showPlotWindowButton;
    public TextMeshProUGUI plotLabel;
    public Image lockedImage; //set the default to be locked image, leave locked if no id matching in unlocks list
    public Sprite unlockedImage;

    public void SetUpButton(PlotProgress plot, GameManager GM) {
        this.GM = GM;

        plotProgress = plot;
        if (plot.unlocked == false) {
            showPlotWindowButton.interactable = false;
            plotLabel.text = "?????????";
        } else {
            showPlotWindowButton.interactable = true;
            // A temporary PlotPoint is built only to read the title for this id.
            PlotPoint temp = new PlotPoint();
            temp.GeneratePlotPointDetails(plot.id);
            plotLabel.text = temp.title;
            lockedImage.sprite = unlockedImage;
        }
    }
    public void ShowPlotBox() {
        GM.GeneratePlotBox(plotProgress.id, false, true, true);
    }
}
