/*
 * Fills one foreman training row in the UI from a ForemanUpgrade. AddTraining stores the upgrade
 * and learn speed, sets the icon, labels, level and start button, then calls UpdateTimeLeft to
 * fill the progress bar and remaining time. UpdateTimeLeft can be called again later to refresh
 * the bar and does nothing before AddTraining has run. Tooltip text is written into the game
 * manager's tooltip table under the name given to the tooltip image.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class ForemanTrainingBox : MonoBehaviour
{
    public GameManager GM;
    public Image trainingImage;
    public Slider trainingProgressSlider;
    public TextMeshProUGUI trainingNameLabel;
    public TextMeshProUGUI trainerLabel;
    public TextMeshProUGUI trainingProgressLabel;
    public TextMeshProUGUI upgradeLevelText;
    public Button startTrainingButton;
    public Image tooltipImage;
    private ForemanUpgrade upgrade;
    /// <summary>
    /// Both times in UpdateTimeLeft are divided by this value, so the shown time shrinks as it
    /// grows.
    /// </summary>
    private float learnSpeed; // Amount divided from training times

    /// <summary>
    /// The tooltip image has to be renamed before FillTrainingData, because that name is the key
    /// the description is stored under.
    /// </summary>
    public void AddTraining(ForemanUpgrade upgrade, float learnSpeed)
    {
        this.upgrade = upgrade;
        this.learnSpeed = learnSpeed;

        
        // add a popup
        tooltipImage.name = CustomFunctions.GetRandomNumber(111d, 112d).ToString();

        // The icon file name is the upgrade's numeric id.
        trainingImage.sprite = Resources.Load<Sprite>("Icons/Foremen/" + upgrade.id);

        FillTrainingData(upgrade.id);

        // The start button is hidden while this upgrade is being trained.
        if (upgrade.currentlyTraining)
        {
            startTrainingButton.gameObject.SetActive(false);
        }
        else
        {
            startTrainingButton.gameObject.SetActive(true);
        }

        // The n0 format shows the level with no decimals and with group separators.
        upgradeLevelText.text = upgrade.level.ToString("n0");

        UpdateTimeLeft();
    }

    public void UpdateTimeLeft()
    {
        if (upgrade == null)
            return;

        // Dividing both values by learnSpeed leaves their ratio the same, so only the label
        // depends on it. For example 100 and 25 with learnSpeed 2 give 50 and 12.5, so the slider
        // reads 0.75 and the label shows 12.5 seconds.
        float upgradeTime = upgrade.upgradeTime / learnSpeed;
        float timeLeft = upgrade.upgradeTimeLeft / learnSpeed;

        trainingProgressSlider.value = 1f - (timeLeft / upgradeTime);

        trainingProgressLabel.text = DisplayConversions.FormatTime_D_H_M_S(timeLeft, 2);
    }

    public void FillTrainingData(int trainingID)
    {
        // Ids 0 to 6 set the trainer, name and tooltip text; any other id leaves the labels and
        // tooltip as they were.
        switch (trainingID)
        {
            case 0: // Workshop Upgrade
                trainerLabel.text = "Trainer: MC Wrench";
                trainingNameLabel.text = "Hammering Time";
                GM.tooltipPopup.tooltips[tooltipImage.name] = "Practice hammering stuff really fast for you can build and upgrade stuff fasterer";
                break;
            case 1: // Building Speed
                trainerLabel.text = "Trainer: Large Fowl";
                trainingNameLabel.text = "Building Drawings";
                GM.tooltipPopup.tooltips[tooltipImage.name] = "Draw what you want to build first so you can build smart not dumb and decrease the resources needed to construct and upgrade buildings";
                break;
            case 2: // Worker Production
                trainerLabel.text = "Trainer: Naught A. Idiot";
                trainingNameLabel.text = "Influencing Idiots";
                GM.tooltipPopup.tooltips[tooltipImage.name] = "Shout at workers right in their earholes to encourage them to work harder";
                break;
            case 3: // Queue Speed
                trainerLabel.text = "Trainer: Curly Cue";
                trainingNameLabel.text = "Take a Number";
                GM.tooltipPopup.tooltips[tooltipImage.name] = "Figure out how to keep track of future efforts, increasing the number of projects that can be queued for future construction or upgrade";
                break;
            case 4: // Multitask Time Penalty
                trainerLabel.text = "Trainer: Professor Xtra";
                trainingNameLabel.text = "Grow More Arms";
                GM.tooltipPopup.tooltips[tooltipImage.name] = "Use the extra arms to better multitask and decrease the time penalty for building multiple things at once";
                break;
            case 5: // Foreman speed Speed
                trainerLabel.text = "Trainer: Biggus Brainus";
                trainingNameLabel.text = "Learn More Gooder";
                GM.tooltipPopup.tooltips[tooltipImage.name] = "Gooder learning results in less time required for future foreman training";
                break;
            case 6: // Pout attenuation
                trainerLabel.text = "Trainer: Everyone";
                trainingNameLabel.text = "Stop Whining!";
                GM.tooltipPopup.tooltips[tooltipImage.name] = "Decreases the time a foreman spends pouting after being demoted (a foreman cannot be promoted or train while pouting)";
                break;

            default:
                break;
        }
    }
}
