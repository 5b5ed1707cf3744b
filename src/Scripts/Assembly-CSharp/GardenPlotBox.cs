/*
 * Shows one garden plot as a box in the garden screen and advances its growth on each update.
 * LoadGardenPlot binds a plot and shows the box only when the plot is unlocked. UpdateBox advances
 * the plot by the elapsed duration, refreshes the icon through SetNewPlotActivity when the plot's
 * current step finishes, and rewrites the time and harvest labels for the current activity.
 * QuickHarvest and ShowManagePlotPanel hand this plot to the game manager's garden manager, which
 * holds the selected plot as shared state.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class GardenPlotBox : MonoBehaviour
{   
    //Set in Initial Scene
    public GameManager GM;
    public GardenPlot gardenPlot;
    public PlantData plantData;

    //Image Variables
    public Image activityImage;
    public TextMeshProUGUI activityText;

    //TimeText Variables
    public TextMeshProUGUI durationText;
    public TextMeshProUGUI harvestQtyText;
    public TextMeshProUGUI harvestPerHourText;

    //Quick Harvest Button
    public Button quickHarvestButton;

    /// <summary>
    /// Binding a locked plot hides the whole box, and its icon and labels are left as they were
    /// until an unlocked plot is loaded.
    /// </summary>
    public void LoadGardenPlot(GardenPlot plot)
    {
        gardenPlot = plot;

        switch(gardenPlot.unlocked)
        {
            case true:
                SetNewPlotActivity();
                this.gameObject.SetActive(true);
                break;
            case false:
                this.gameObject.SetActive(false);
                break;
        }
    }

    public void QuickHarvest()
    {
        // The garden manager harvests whatever is selected, so both the plot and its cached plant
        // data must be set before the call.
        GM.gardenMgr.selectedPlot = gardenPlot;
        GM.gardenMgr.selectedPlantData = plantData;
        GM.gardenMgr.HarvestSelectedPlot(true); //true prevents the protection from accidental clicks
        // Refreshes the icon and label so the box reflects the activity the harvest leaves the
        // plot in.
        SetNewPlotActivity();
    }

    //Called anytime the plot is cleared
    public void SetNewPlotActivity()
    {
        switch(gardenPlot.currentActivity)
        {
            case GardenPlotFunction.engineer:
            // Bioengineering shows the plant one past the highest unlocked one as a black
            // silhouette; with highest unlocked 3 it loads the sprite for plant 4.
            activityImage.sprite = Resources.Load<Sprite>("Icons/Resources/"+PlantData.GetPlantData(GM.player.garden.highestUnlockedPlant + 1).type.ToString());
            activityImage.color = Color.black;
            activityText.text = "Bioengineering";
            break;
            case GardenPlotFunction.grow:
            // Only this branch stores plantData, which UpdateBox and QuickHarvest read later; in
            // other activities the field keeps the last grown plant.
            plantData = PlantData.GetPlantData(gardenPlot.currentlyGrowing);
            activityImage.sprite = Resources.Load<Sprite>("Icons/Resources/"+plantData.type.ToString());
            activityImage.color = Color.white;
            activityText.text = "Growing";
            break;
            case GardenPlotFunction.none:
            // A clear colour hides the icon without changing its sprite.
            activityImage.color = Color.clear;
            activityText.text = "Idle";
            break;

            case GardenPlotFunction.replant:
            activityImage.sprite = Resources.Load<Sprite>("Icons/Resources/"+PlantData.GetPlantData(gardenPlot.currentlyGrowing).type.ToString());
            activityImage.color = Color.gray;
            activityText.text = "Replanting";
            break;
            case GardenPlotFunction.transition:
            activityImage.sprite = Resources.Load<Sprite>("Icons/Resources/"+PlantData.GetPlantData(gardenPlot.currentlyGrowing).type.ToString());
            activityImage.color = Color.gray;
            activityText.text = "Preparing Plot";
            break;
        }
        GM.gardenMgr.SetBioengineeringHeader();
    }

    public void ShowManagePlotPanel()
    {
        GM.gardenMgr.ShowManagePlotPanel(gardenPlot);
    }

    public void UpdateBox(float duration)
    {
        if(!gardenPlot.unlocked) { return; }

        // GrowOrEngineer advances the plot by the elapsed duration and returns true when the
        // current step finished; a false result needs no icon change.
        switch(gardenPlot.GrowOrEngineer(duration, GM))
        {
            case true: //finished
            SetNewPlotActivity();
            if (GM.gardenMgr.managePlotPanelOpen && GM.gardenMgr.selectedPlot == gardenPlot)
            { GM.gardenMgr.ShowManagePlotPanel(gardenPlot); } //the open panel shows the plot growing (and its plant data)
            break;
        }

        //Update duration text and harvest quant
        switch(gardenPlot.currentActivity)
        {
            case GardenPlotFunction.grow:
            double currentHarvestAmount = gardenPlot.GetCurrentHarvestAmount(GM, plantData);
            // The rate scales the current amount to an hour: 120 units over a 1800 s duration is
            // 120 / 0.5 = 240 per hour.
            double hourlyHarvestRate = currentHarvestAmount / (gardenPlot.duration / 3600f);
            harvestPerHourText.text = "(" + hourlyHarvestRate.ToString("n1") + " / hr)";
            harvestQtyText.text = currentHarvestAmount.ToString("n0");
            durationText.text = DisplayConversions.FormatTime_D_H_M_S(gardenPlot.duration, 2);
            break;

            case GardenPlotFunction.none:
            durationText.text = "for " + DisplayConversions.FormatTime_D_H_M_S(gardenPlot.duration, 2);
            harvestPerHourText.text = "";
            harvestQtyText.text = "";
            break;

            case GardenPlotFunction.engineer:
            durationText.text = "";
            harvestPerHourText.text = "";
            harvestQtyText.text = "";
            break;

            case GardenPlotFunction.replant:
            // Remaining time is the duration divided by the regrow multiplier, then multiplied by
            // the upgrade value, left to right: 600 / 2 * 1.5 = 450 seconds.
            durationText.text = DisplayConversions.FormatTime_D_H_M_S(gardenPlot.duration/(float)GM.gardenMgr.regrowRedutionMult*(float)gardenPlot.GetUpgradeValue(3), 2) + " left"; //garden upgrade id = 3
            harvestPerHourText.text = "";
            harvestQtyText.text = "";
            break;
            case GardenPlotFunction.transition:
            // Same formula as replanting, but with the preparation multiplier.
            durationText.text = DisplayConversions.FormatTime_D_H_M_S(gardenPlot.duration/(float)GM.gardenMgr.prepRedutionMult*(float)gardenPlot.GetUpgradeValue(3), 2) + " left"; //garden upgrade id = 3
            harvestPerHourText.text = "";
            harvestQtyText.text = "";
            break;
        }
    }
}
