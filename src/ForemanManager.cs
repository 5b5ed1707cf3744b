using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
/// <summary>
/// Runs foreman training and pouting timers on two clocks, and fills the foreman details screen.
/// </summary>
public class ForemanManager : MonoBehaviour
{
    private float tickTime = 0f;
    /// <summary>
    /// Unity does not serialize readonly fields, so the inspector cannot change these periods.
    /// </summary>
    public readonly float tickPeriod = 1f;
    public readonly float slowTickPeriod = 5f;
    /// <summary>
    /// Starts at 4.2 of the 5-second period, so the first slow tick fires about 0.8 seconds after
    /// play starts.
    /// </summary>
    private float slowTickTime = 4.2f;

    public GameManager GM;

    public List<ForemanData> foremanData = new List<ForemanData>();

    public TextMeshProUGUI buildCrewsText;

    public Foreman selectedForeman;

    //Info about currently selected foreman at the far left
    [Header("Current Foreman Header Stuff")]
    public TextMeshProUGUI curForemanName;
    public TextMeshProUGUI curForemanDesc;
    public TextMeshProUGUI curForemanStats;
    public Image curForemanImage;
    public Button hireForemanButton;
    public Image currentForemanImage;
    public Image poutingImage;
    public TextMeshProUGUI poutingTimer;

    //MENU FOR TRAINING AS THE CURRENTLY SELECTED FOREMAN
    [Header("Training Book Stuff")]
    public Transform trainingBoxContainer;
    public ForemanTrainingBox[] trainingBoxes;
    /// <summary>
    /// Stays 1 until UpdateForemanTrainingSpeedBonus first runs.
    /// </summary>
    public double foremanTraingSpeedBonus = 1;

    //All the foreman image buttons in the column on the far right, which you can click to see their stats in the middle
    [Header("Available Foreman Panel on Right")]
    public Image[] foremanImages;
    public Image[] foremanActivityImages;
    public Sprite[] foremenSprites;
    public Sprite locked;
    public Sprite currentForemanActivity;

    public bool detailsShowing = false;

    public BuildingUpgrade TrainingSpeedBldgUpg;

    private void Start()
    {
        BuildForemanDatabase();
        // Boxes come back in hierarchy order. Box x must match upgrade index x, and at least seven
        // boxes are needed.
        trainingBoxes = trainingBoxContainer.GetComponentsInChildren<ForemanTrainingBox>();
    }

    public void SetupOnStartup()
    {
        // Must run before the first slow tick, which reads this upgrade through
        // UpdateForemanTrainingSpeedBonus.
        TrainingSpeedBldgUpg = GM.player.GetBuilding(3).GetBuildingUpgrade(4);  //Gets the Foreman HQ building, and gets which speed bonus upgrade it has        
        UpdateForemanTrainingSpeedBonus(); //Calcs how fast to speed up adding progress to the Foremen based on their own training speeds bonus, as well as any upgrades in the FHQ		
    }

    private void Update()
    {
        // Both clocks freeze while the game is not running, so no training or cooldown builds up
        // then.
        if(GM.gameIsRunning)
        {
            slowTickTime += Time.deltaTime;
            tickTime += Time.deltaTime;
        }

        // Resetting to zero drops the overshoot, so ticks land slightly more than a period apart.
        if(tickTime > tickPeriod)
        {
            // Assumes selectedForeman is set whenever details are showing.
            if(detailsShowing == true && selectedForeman.poutingCooldown > 0)
            {
                UpdatePoutingTime();
            }
            tickTime = 0;
        }
        if(slowTickTime > slowTickPeriod)
        {
            //Calculate how much to increase the Foreman training skill by how long it has been since the last tick
            float tickAmount = slowTickPeriod * (float)foremanTraingSpeedBonus;
            // Each foreman gets at most one kind of update per slow tick, checked in this order.
            foreach (Foreman foreman in GM.player.foremen)
            {
                if(foreman.poutingCooldown > 0)
                {
                    // A pouting foreman only counts down its cooldown and trains nothing this
                    // tick.
                    foreman.PoutingCooldownTick(slowTickPeriod);
                    continue;
                }
                else if(foreman.currentForeman == true && GM.fortress.currentBuildEfforts == 0)
                {
                    // The current foreman trains only while the fortress has no build efforts
                    // running.
                    if(foreman.TrainingTick(tickAmount, GM)) //If the foreman has just finished a training algo, this is true and it should give us a heads-up.
                    {
                        GM.PopUpBox("A construction foreman finished their training!  They are still dumb, though.", 1, GM.fortressGroup, 2f, "Icons/UI/exclamation");
                    }
                }
                else if(foreman.currentForeman == false && foreman.unlocked == true)
                {
                    // A benched foreman trains whenever unlocked, whatever is being built. Locked
                    // foremen never train.
                    if(foreman.TrainingTick(tickAmount, GM))
                    {
                        GM.PopUpBox("A construction foreman finished their training!  They are still dumb, though.", 1, GM.fortressGroup, 2f, "Icons/UI/exclamation");
                    }
                }                
            }
            // Recomputed after the loop, so a changed bonus applies from the next slow tick.
            UpdateForemanTrainingSpeedBonus();

            buildCrewsText.text = GM.fortress.totalBuildCrews.ToString("n0");

            if(detailsShowing == true)
            {
                foreach(ForemanTrainingBox box in trainingBoxes)
                {
                    box.UpdateTimeLeft();
                }
            }
            slowTickTime = 0;
        }
    }

    /// <summary>
    /// Ids 0 to 4 must match the order of foremenSprites. Calling this again appends duplicates,
    /// and GetForemanData returns the first match.
    /// </summary>
    public void BuildForemanDatabase()
    {
        ForemanData foreman1 = new ForemanData();
        foreman1.id = 0;
        foreman1.name = "Iggy Ignoramus";
        foreman1.desc = "Some douche who you rescued from a giant spider and now builds stuff for you in return.  " +
            "Meh at pretty much everything and is not super bright, but he gets the job done, I guess.";
        foreman1.startingUpgrades = new List<ForemanUpgrade>();
        // Upgrade indices 0 to 6 are the same ones graded in FormatForemanGrades and loaded into
        // the training boxes. 1.0 is the baseline.
        foreman1.startingUpgrades.Add(new ForemanUpgrade(0, 1f));
        foreman1.startingUpgrades.Add(new ForemanUpgrade(1, 1f));
        foreman1.startingUpgrades.Add(new ForemanUpgrade(2, 1f));
        foreman1.startingUpgrades.Add(new ForemanUpgrade(3, 0.75f));
        foreman1.startingUpgrades.Add(new ForemanUpgrade(4, 0.75f));
        foreman1.startingUpgrades.Add(new ForemanUpgrade(5, 1f));
        foreman1.startingUpgrades.Add(new ForemanUpgrade(6, 1f));
        foremanData.Add(foreman1);

        //Sho'nuff
        ForemanData foreman2 = new ForemanData();
        foreman2.id = 1;
        foreman2.name = "Sho'nuff";
        foreman2.desc = "The former Shogun of Harlem. Used to be a master of martial arts, but after getting spanked by Leroy Green he decided to go into construction and it turned out that he was pretty good at it.  He is fast, but inefficient.";
        foreman2.startingUpgrades = new List<ForemanUpgrade>();
        foreman2.startingUpgrades.Add(new ForemanUpgrade(0, 1.25f));
        foreman2.startingUpgrades.Add(new ForemanUpgrade(1, 0.82f));
        foreman2.startingUpgrades.Add(new ForemanUpgrade(2, 0.8f));
        foreman2.startingUpgrades.Add(new ForemanUpgrade(3, 0.5f));
        foreman2.startingUpgrades.Add(new ForemanUpgrade(4, 0.86f));
        foreman2.startingUpgrades.Add(new ForemanUpgrade(5, 0.82f));
        foreman2.startingUpgrades.Add(new ForemanUpgrade(6, 1.05f));
        foremanData.Add(foreman2);

        //Ardeth Bay
        ForemanData foreman3 = new ForemanData();
        foreman3.id = 2;
        foreman3.name = "Ardeth Bay";
        foreman3.desc = "Chief of the Medjai, or at least used to be, before that douche Rick O'Connell freed The Mummy and so he lost his job and became just another construction dude.  He is slow, but efficient.";
        foreman3.startingUpgrades = new List<ForemanUpgrade>();
        foreman3.startingUpgrades.Add(new ForemanUpgrade(0, 0.8f));
        foreman3.startingUpgrades.Add(new ForemanUpgrade(1, 1.25f));
        foreman3.startingUpgrades.Add(new ForemanUpgrade(2, 1.1f));
        foreman3.startingUpgrades.Add(new ForemanUpgrade(3, 0.67f));
        foreman3.startingUpgrades.Add(new ForemanUpgrade(4, 0.7f));
        foreman3.startingUpgrades.Add(new ForemanUpgrade(5, 1.05f));
        foreman3.startingUpgrades.Add(new ForemanUpgrade(6, 1.1f));
        foremanData.Add(foreman3);

        //Liz Sherman
        ForemanData foreman4 = new ForemanData();
        foreman4.id = 3;
        foreman4.name = "Liz Sherman";
        foreman4.desc = "She has an advantage that if she builds something she doesn't like, she can just burn it down to the ground right away.  Not helpful for you right now, though.  She is slow and inefficient, but learns fast and inspires workers.";
        foreman4.startingUpgrades = new List<ForemanUpgrade>();
        foreman4.startingUpgrades.Add(new ForemanUpgrade(0, 0.8f));
        foreman4.startingUpgrades.Add(new ForemanUpgrade(1, 0.8f));
        foreman4.startingUpgrades.Add(new ForemanUpgrade(2, 1.4f));
        foreman4.startingUpgrades.Add(new ForemanUpgrade(3, 1.0f));
        foreman4.startingUpgrades.Add(new ForemanUpgrade(4, 0.9f));
        foreman4.startingUpgrades.Add(new ForemanUpgrade(5, 1.2f));
        foreman4.startingUpgrades.Add(new ForemanUpgrade(6, 1.2f));
        foremanData.Add(foreman4);

        //Shrmuck
        ForemanData foreman5 = new ForemanData();
        foreman5.id = 4;
        foreman5.name = "Shrmuck";
        foreman5.desc = "Dumb as a box of rocks and has trouble doing more than one thing at a time, but when doing one thing, he does that thing pretty well, all things considered.";
        foreman5.startingUpgrades = new List<ForemanUpgrade>();
        foreman5.startingUpgrades.Add(new ForemanUpgrade(0, 1.15f));
        foreman5.startingUpgrades.Add(new ForemanUpgrade(1, 1.15f));
        foreman5.startingUpgrades.Add(new ForemanUpgrade(2, 1.15f));
        foreman5.startingUpgrades.Add(new ForemanUpgrade(3, 0.4f));
        foreman5.startingUpgrades.Add(new ForemanUpgrade(4, 0.55f));
        foreman5.startingUpgrades.Add(new ForemanUpgrade(5, 0.65f));
        foreman5.startingUpgrades.Add(new ForemanUpgrade(6, 1.50f));
        foremanData.Add(foreman5);
    }

    public ForemanData GetForemanData(int id)
    {
        // Yields null when no entry has this id.
        return foremanData.Find(data => data.id == id);
    }

    public string FormatForemanGrades(Foreman foreman)
    {
        StringBuilder builder = new StringBuilder();

        // One line per upgrade index, 0 through 6, in order.
        for(int x = 0; x < 7; x ++)
        {
            if(x == 3)  //Training speed is shown as a raw number
            {
                // Rounds to a whole number with group separators, so 1234.6 becomes "1,235".
                builder.AppendLine(foreman.GetUpgradeValue(x).ToString("n0"));
            }
            else if(x == 4) //The specific foreman training is shown as a fixed grade letter.
            {
                builder.AppendLine(DisplayConversions.ConvertDecimalToLetterGradeForSimuPenalty(foreman.GetUpgradeValue(x)));
            }
            else
            {
                builder.AppendLine(DisplayConversions.ConvertDecimalToLetterGrade(foreman.GetUpgradeValue(x)));
            }
        }
        return builder.ToString(); //produces a string type output of this StringBuilder class instance
    }

    public void SetNewForeman()  //Sets the specified foreman in the middle (selectedForeman) as the new current foreman on the far left, and hire/demotes current and old foreman, then reopens Foreman details
    {
        Foreman foreman = GM.player.GetForeman(selectedForeman.id);
        // Reference comparison. Picking the foreman who is already current only refreshes the
        // view.
        if(foreman != GM.player.currentForeman)
        {
            GM.player.currentForeman.DemoteForeman();
            foreman.PromoteForeman(GM);
        }
        ShowForemanDetails(GM.player.currentForeman.id);

        GM.fortress.UpdateForemanHeader();
    }

    public void ShowForemanDetails(int whichForeman) //Which foreman to show - this is its id
    {
        selectedForeman = GM.player.GetForeman(whichForeman); //We find the actual player object based on this id
        ForemanData foremanData = GetForemanData(whichForeman); //Metadata about the foreman, such as name and desc

        // The foreman is in exactly one of three states: current, pouting or hireable. The hire
        // button shows only in the last.
        if(selectedForeman.currentForeman == true)
        {
            CustomFunctions.ShowObject(currentForemanImage.gameObject, 0);
            CustomFunctions.HideObject(poutingImage.gameObject, 0);
            CustomFunctions.HideObject(hireForemanButton.gameObject, 0);
        }
        else
        {
            CustomFunctions.HideObject(currentForemanImage.gameObject, 0);
            if(selectedForeman.poutingCooldown > 0)
            {
                CustomFunctions.ShowObject(poutingImage.gameObject, 0);
                UpdatePoutingTime();
                CustomFunctions.HideObject(hireForemanButton.gameObject, 0);
            }
            else
            {
                CustomFunctions.HideObject(poutingImage.gameObject, 0);
                CustomFunctions.ShowObject(hireForemanButton.gameObject, 0);
            }
        }

        curForemanName.text = foremanData.name;
        // Sprites are indexed by foreman id.
        curForemanImage.sprite = foremenSprites[selectedForeman.id];
        curForemanDesc.text = foremanData.desc;
        curForemanStats.text = FormatForemanGrades(selectedForeman);

        //This is the actual foreman training speed bonus
        double specificForemanBonus = foremanTraingSpeedBonus;

        //Add the foreman-specific efficiency bonus when training other foreman to the main training speed modifier
        specificForemanBonus *= selectedForeman.GetUpgradeValue(5);

        // The bonus passed to each box is the global bonus times upgrade 5. For example, 1.5 times
        // 1.2 gives 1.8.
        for (int x = 0; x < 7; x++)
        {
            if(x == 3)
            {
                //For the Building Queue special progress bar just hide it if unavailble
                if(GM.player.GetFeature(Feature.queuedBuilds).unlocked != true)
                {
                    // The queue box stays hidden while queued builds are locked, and continue
                    // skips loading its training.
                    trainingBoxes[x].gameObject.SetActive(false);
                    continue;
                }
                else
                    trainingBoxes[x].gameObject.SetActive(true);
            }

            ForemanUpgrade curUpgrade = selectedForeman.GetForemanUpgrade(x);
            trainingBoxes[x].AddTraining(curUpgrade, (float)specificForemanBonus);
            
        }

        //Build the foreman icon deck on the right.

        int index = 0;
        // Slots are filled by position in player.foremen, not by id. That list must follow the
        // sprite order and fit within foremanImages and foremanActivityImages.
        foreach (Foreman foreman in GM.player.foremen)
        {
            ForemanData data = GetForemanData(foreman.id);
            if(foreman.unlocked == true)
            {
                foremanImages[index].sprite = foremenSprites[index];
                foremanImages[index].GetComponent<Button>().interactable = true;
                foremanActivityImages[index].color = Color.white;
                if (foreman.currentForeman)
                {
                    foremanActivityImages[index].sprite = currentForemanActivity;
                }
                else if (foreman.currentlyUpgrading >= 0)
                {
                    // The icon resource is named by the upgrade index being trained. A negative
                    // value means none.
                    foremanActivityImages[index].sprite = Resources.Load<Sprite>("Icons/Foremen/" + foreman.currentlyUpgrading);
                }
                else if (foreman.currentlyUpgrading < 0)
                {
                    // A clear tint hides the activity icon without disabling the Image.
                    foremanActivityImages[index].color = Color.clear;
                }
                // Tooltips are keyed by the image GameObject name, so these names must be unique.
                GM.tooltipPopup.tooltips[foremanImages[index].name] = data.name;
            }
            else
            {
                foremanImages[index].sprite = locked;
                foremanImages[index].GetComponent<Button>().interactable = false;
                foremanActivityImages[index].color = Color.clear;
                GM.tooltipPopup.tooltips[foremanImages[index].name] = "Locked!";
            }
            index++;
        }
    }

    public void StartTraining(int whichTraining)
    {
        selectedForeman.StartTraining(whichTraining);
        // Redraws so the activity icon and training boxes reflect the new training.
        ShowForemanDetails(selectedForeman.id);
    }

    public void UpdatePoutingTime()
    {
        poutingTimer.text = "Pouting For:\n\n" + DisplayConversions.FormatTimeShort(selectedForeman.poutingCooldown);
    }

    /// <summary>
    /// The global learn-speed multiplier is assigned first, and the building bonus is added on top.
    /// For example, 1.2 plus an effect of 0.5 gives 1.7.
    /// </summary>
    public void UpdateForemanTrainingSpeedBonus()
    {
        //Get the base global modifier
        foremanTraingSpeedBonus = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.formanLearnSpeed, GM).calcMultValue;

        //Add the FHQ building speed upgrade based on what bonus has been purchased
        //Do this AFTER the base global modifier above is set.
        if (TrainingSpeedBldgUpg.level > 0)
        {
            // Added rather than multiplied, and only once the upgrade has at least one level.
            foremanTraingSpeedBonus += TrainingSpeedBldgUpg.effectAmount;
        }        
    }
}
