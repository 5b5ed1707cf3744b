using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the research teams, their resource loading and upgrades, and the research list panels.
/// Fast work runs on a 1-second tick and bookkeeping on a 12.9-second tick. Most panel actions act
/// on selectedTeam, selectedResearch and selectedAssignedResourceBox, so those must be set before
/// the matching button handlers run.
/// </summary>
public class ResearchManager : MonoBehaviour
{
	// The game manager
	public GameManager GM;

	//OUtside mods to research
	public int resTeamPointsMod;
    public double overallSpeedMod = 1;
    public double overallEfficiencyMod = 1;

	public readonly float researchTickPeriod = 1f;
	public float researchTickTime = 0f;

	public readonly float slowResearchTickPeriod = 12.9f;
	/// <summary>
	/// Starting at 4.3 means the first slow tick fires after 8.6 seconds, and later ones every 12.9
	/// seconds.
	/// </summary>
	public float slowResearchTickTime = 4.3f;

	// The Research and Team
	public Party researchParty;
	public Research selectedResearch;
	public ResearchTeam selectedTeam;

	[Header("Preloaded Building Stuff")]
	public Building researchBuilding;
	public BuildingUpgrade speedUpgrade;
	public BuildingUpgrade efficiencyUpgrade;

    public BuildingUpgrade powerUpgrade;

	[Header("Research XP Bar")]
	public GameFeature researchFeature;
	public Slider researchXpBar;
	public TextMeshProUGUI researchLevelText;
	public Image ResearchLevelImage;
	public Image bonusIcon;
	public Image menuResearchIcon;

	[Header("Research Details Panel")]
	public bool showDetailsOpen = false;
	public GameObject detailsPanel;
	public TextMeshProUGUI detailsName;
	public TextMeshProUGUI detailsDesc;
	public Image detailsResearchImage;
	public TextMeshProUGUI detailsEffectDesc;
	public TextMeshProUGUI detailsLevelText;
	public GameObject detailsSlotBox;
	public TextMeshProUGUI detailsSlotText;
	public GameObject detailsBonusBox;
	public TextMeshProUGUI detailsBonusText;
	public GameObject addOrMultBox;
	public Image addOrMultImage;
	public TextMeshProUGUI addOrMultText;
	public Button startStopButton;
	public TextMeshProUGUI detailsButtonText;
	public Slider detailsProgressBar;
	public TextMeshProUGUI detailsProgressBarText;
	public TextMeshProUGUI detailsMulletsEff;
	public TextMeshProUGUI detailsOozeEff;
	public TextMeshProUGUI detailsWoodEff;
	public TextMeshProUGUI detailsOreEff;
	public TextMeshProUGUI detailsGemsEff;
	public TextMeshProUGUI detailsRunestonesEff;
	public TextMeshProUGUI detailsBlueprintsEff;

	public ResourceBox mulletsUsed;
	public ResourceBox oozeUsed;
	public ResourceBox woodUsed;
	public ResourceBox oreUsed;
	public ResourceBox gemsUsed;
	public ResourceBox runestonesUsed;
	public ResourceBox blueprintsUsed;
	public Sprite addSprite;
	public Sprite multSprite;

	[Header("Team Details Panel")]
	public GameObject teamPanel;
	public TextMeshProUGUI teamNameText;
	public TextMeshProUGUI teamLevelText;
	public TextMeshProUGUI teamExpBarText;
	public Slider teamExpSlider;
	public TextMeshProUGUI teamWorkersText;
    public TextMeshProUGUI resExhaustedText;
    public List<ResourceBox> teamAssignedResourceBoxes;

	[Header("Team Details Panel Upgrades")]
	public Image teamUpgrade3Image;
    public List<TextMeshProUGUI> teamUpgLvlText;
    public List<TextMeshProUGUI> teamUpgValueText;
    public List<Button> teamUpgButton;
    public List<TextMeshProUGUI> teamUpgCost;
    public Image teamUpgTierImage;
    public TextMeshProUGUI availablePointsText;
    public Button resetUpgradesBtn;
    public TextMeshProUGUI resetUpgBtnText;

	[Header("Team Details Resource Loading Area")]
	public List<Button> assignedResourcesBoxBtn;
	public ResourceBox selectedAssignedResourceBox;
	public Transform chooseResLabel;
    public Transform chooseResBox;
    public List<Button> resourceLoadingButtons;
	public TMP_InputField loadResourceAmountInput;
    public ResourceType selectedResourceToLoad;

	[Header("Team Details Panel Current Research")]
	public Image teamCurrentResearchImage;
	public TextMeshProUGUI teamCurrentResearchNameText;
    public TextMeshProUGUI changeResearchBtnText;
    public TextMeshProUGUI durationRemainingText;

	[Header("Available Research Panel")]
	public GameObject availableResearchPanel;
	public Transform availableResearchBox;
	public Button nextPageAvailResearchButton;
	public int curPageAvailResearch = 1;
	public int numAvailableResearches = 0;

	[Header("Maxed Research Panel")]
	public GameObject maxedResearchPanel;
	public Transform maxedResearchBox;
	public Button nextPageMaxResearchButton;
	public int curPageMaxResearch = 1;
	public int numMaxResearches = 0;

	[Header("UI Objects")]
	public Image researchMenuButton;
	public ResearchSlot[] currentResearchSlots;
	public ResearchSlot[] availableResearchSlots;
	public ResearchSlot[] maxResearchSlots;

	//----------------------------------------------------------------------------------

	// Start is called before the first frame update
	public void Start()
	{
		// GetComponentsInChildren returns slots in hierarchy order, which sets the on-screen order
		// of each page. The page fill loops index up to 24, so each box needs at least 25 slots.
		availableResearchSlots = availableResearchBox.GetComponentsInChildren<ResearchSlot>();
		maxResearchSlots = maxedResearchBox.GetComponentsInChildren<ResearchSlot>();

		CloseDetailsPanel();
		CloseTeamDetailsPanel();

		CloseAvailableResearchPanel();
		CloseMaxResearchPanel();

	}

	/// <summary>
	/// Returns before loading anything while research is locked. researchParty, researchBuilding
	/// and the upgrades stay unset until a call made after unlocking. Update also stops on the
	/// locked flag, so the tick never reads them while they are unset.
	/// </summary>
	public void SetupOnStartup()
	{
		researchFeature = GM.player.GetFeature(Feature.research);
        if (!researchFeature.unlocked)
        {
            return;
		}
		researchParty = GM.heroManager.GetParty(Activities.research);

		//Load the research building and a couple of upgrades
		researchBuilding = GM.player.GetBuilding(35);
		// The building's upgrade index 0 is treated as efficiency, 1 as speed and 4 as power.
		// Index 2 is read separately in UpdateCurrentResearch for breakthroughs.
		efficiencyUpgrade = researchBuilding.GetBuildingUpgrade(0);
		speedUpgrade = researchBuilding.GetBuildingUpgrade(1);
        powerUpgrade = researchBuilding.GetBuildingUpgrade(4);

		// Loop through all of the research slots (which is how many teams are available)
		// and associate the team with the proper slot and fill in the infos
		foreach (ResearchSlot slot in currentResearchSlots)
		{
			// This loads the team from the saved player and loads the text/images automatically (if it already existed)
			slot.LoadResearchTeam(GM.player.researchTeams[slot.slotID]);
		}

		UpdateMods();
		UpdateFeatureXP();
		UpdateAvailableResearches();
		CheckForVacantResearch();

	}

	public void Update()
	{
        //Check if the game is running and the feature is unlocked
        if (!GM.gameIsRunning)
		{
			return;
		}
		if (!researchFeature.unlocked)
		{
			return;
		}

		// Both timers accumulate real frame time and are only checked while the game runs, so
		// paused time does not count.
		researchTickTime += Time.deltaTime;
		slowResearchTickTime += Time.deltaTime;

		// This checks at the specified time to see if we should do a tick
		if(researchTickTime >= researchTickPeriod)
		{
			// Tick the slots
			UpdateCurrentResearch(researchTickPeriod);

			// Subtracting the period rather than zeroing keeps the remainder. If a frame lasts 2.5
			// s, one tick runs now, 1.5 s carries over, and the next frame ticks again. At most
			// one tick runs per frame.
			researchTickTime -= researchTickPeriod;
		}

		if(slowResearchTickTime >= slowResearchTickPeriod)
		{
			CheckForVacantResearch();
			UpdateMods();
			UpdateFeatureXP();
			slowResearchTickTime -= slowResearchTickPeriod;
			GM.cheevManager.CheckCheevProgress(8050);
		}
	}

	public void CancelResourceLoading()
	{
		// Restore the state
		SetInitialAssignedResourcesState();
	}

	/// <summary>
	/// The refund must happen before SetInitialAssignedResourcesState, because that call sets
	/// selectedAssignedResourceBox to null.
	/// </summary>
	public void ClearLoadedResource()
	{
		// Return the resources to the bank
		RefundSelectedResourcesBox();
		// Reset the initial resource display state
		SetInitialAssignedResourcesState();
		// Update the assigned resource boxes on the team's parent slot
		currentResearchSlots[selectedTeam.slot].UpdateResourceBoxes();
	}

	/// <summary>
	/// Button codes: 1 adds one, 10 multiplies by ten, 99 jumps to the maximum, and any other value
	/// (ValidateAmountEntered passes 0) only clamps the typed amount. An empty field counts as 0.
	/// </summary>
	public void ChangeAmountToLoadButton(int button)
	{
        double curTotal;
        if (loadResourceAmountInput.text == "")
        {
            curTotal = 0d;
		}
        else
        {
			curTotal = double.Parse(loadResourceAmountInput.text);
		}
		double selectedBoxExisting = 0d;
		//Get any existing amount in the selected resource box
        if (selectedAssignedResourceBox.resource == null)
        {
			selectedBoxExisting = 0;
		}
        else if (selectedAssignedResourceBox.resource.type == selectedResourceToLoad)
        {
            selectedBoxExisting = selectedAssignedResourceBox.resource.amount;
		}
        //Get the amount of the resource in the player's pockets
        double totalPlayerAmount = GM.player.GetResource(selectedResourceToLoad).amount;
		//Determine the max amount the user could put into it based on the upgrade
		double maxAmount = selectedTeam.GetUpgradeValue(0) - selectedBoxExisting;
        //Determine next amount after she clicks the button
        if (button == 1)
        {
			curTotal++;
		}
        if (button == 10)
        {
			curTotal *= 10;
		}
        if (button == 99)
        {
			curTotal = maxAmount;
		}
        //Review the next total amount
        if (curTotal > maxAmount)
        {
			curTotal = maxAmount;
		}
		if (curTotal > totalPlayerAmount)
        {
			curTotal = totalPlayerAmount;
		}
		loadResourceAmountInput.SetTextWithoutNotify(curTotal.ToString("n0"));
    }

    public void CheckForVacantResearch()
    {
        // Setting 6 turns the research menu alert icon off entirely.
        if (!GM.player.settings[6])
        {
			menuResearchIcon.gameObject.SetActive(false);
			return;
		}
		// The icon shows if any unlocked team has no research, has a research id of 0 or below, or
		// has upgrade points to spend. One match is enough, so the loop breaks.
		bool shouldShow = false;
		//iterrate through all slots to check for availble projects for a team
		foreach (ResearchSlot slot in currentResearchSlots)
        {
            if (slot.researchTeam.unlocked)
            {
                if (slot.researchTeam.research == null)
                {
					shouldShow = true;
					break;
				}
                else if (slot.researchTeam.research.id <= 0)
                {
					shouldShow = true;
					break;
				}
                else if (slot.hasAvailableUpgradePoints)
                {
					shouldShow = true;
					break;
				}
            }
        }
		//Set it based on the results
        if (shouldShow)
        {
			menuResearchIcon.gameObject.SetActive(true);
		}
        else
        {
			menuResearchIcon.gameObject.SetActive(false);
		}
    }

	public void ClearResearchOnCurrentTeam()
	{
		selectedTeam.ClearResearch();
		currentResearchSlots[selectedTeam.slot].SetUpOnStart();
		CloseAvailableResearchPanel();
		CloseTeamDetailsPanel();
		CheckForVacantResearch();
	}

	public void CloseAvailableResearchPanel()
	{
		CustomFunctions.HideObject(availableResearchPanel, 0.5f);
	}

	public void CloseMaxResearchPanel()
	{
		CustomFunctions.HideObject(maxedResearchPanel, 0.5f);
	}

	/// <summary>
	/// While a box is being loaded, the other five box buttons are disabled so the selection cannot
	/// change mid-load.
	/// </summary>
	public void ChooseResBoxToLoad(int whichBox)
	{
        for (int i = 0; i < 6; i++)
        {
            if (i == whichBox)
            {
				selectedAssignedResourceBox = teamAssignedResourceBoxes[i];
				assignedResourcesBoxBtn[i].image.color = Color.green;
				assignedResourcesBoxBtn[i].interactable = true;
			}
            else
            {
				assignedResourcesBoxBtn[i].image.color = Color.white;
				assignedResourcesBoxBtn[i].interactable = false;
			}
        }
		chooseResBox.gameObject.SetActive(true);
		chooseResLabel.gameObject.SetActive(true);
		loadResourceAmountInput.SetTextWithoutNotify("0");

		//Check Hint
		Hint hint = GM.player.GetHint(60);
		if (!hint.completed)
		{
			GM.GenerateHintBox(ArrowDirection.downLeft, -113f, -63f, "Upgrades will allow to use different resources, but for now, only mullets are available for use.  Click them.", "Click\nHere", 0);
			hint.CompleteHint();
		}
	}

	public void ChooseWhichResourceToLoad(int whichRes)
	{
		loadResourceAmountInput.gameObject.SetActive(true);

        // Button index order (mullets, ooze, wood, ore, gems, runestones, blueprints) must match
        // the switch below, the unlock order in SetInitialAssignedResourcesState and the icons in
        // SetUpgrade3Icon.
        for (int i = 0; i < 7; i++)
        {
            if (i == whichRes)
            {
				resourceLoadingButtons[i].image.color = Color.green;
			}
            else
            {
				resourceLoadingButtons[i].image.color = Color.white;
			}
        }
        switch (whichRes)
        {
			case 0:
                selectedResourceToLoad = ResourceType.mullets;
                break;
			case 1:
				selectedResourceToLoad = ResourceType.ooze;
				break;
			case 2:
				selectedResourceToLoad = ResourceType.wood;
				break;
			case 3:
				selectedResourceToLoad = ResourceType.ore;
				break;
			case 4:
				selectedResourceToLoad = ResourceType.gems;
				break;
			case 5:
				selectedResourceToLoad = ResourceType.runestones;
				break;
			case 6:
				selectedResourceToLoad = ResourceType.blueprints;
				break;
		}

		Hint hint = GM.player.GetHint(53);
		if (!hint.completed)
		{
			GM.GenerateHintBox(ArrowDirection.downLeft, -85f, -141f, "Now enter the amount to load here.  Use the 'max' button if you can afford it.  Then click 'Load' to load the resources to the team.", "Look\nHere", 0);
			hint.CompleteHint();
		}
	}

	public void CloseDetailsPanel()
	{
		CustomFunctions.HideObject(detailsPanel, 0.5f);
		showDetailsOpen = false;
	}

	public void CloseTeamDetailsPanel()
	{
		CustomFunctions.HideObject(teamPanel, 0.5f);

		//Clear the boxes
		foreach(ResourceBox box in teamAssignedResourceBoxes)
        {
			box.ClearResource();
        }
	}

	/// <summary>
	/// Returns seconds for the current level. A rate of zero or below returns float.MaxValue
	/// instead of dividing by zero. Example: 600 effort left at 2 per second gives 300 s.
	/// </summary>
	public float DetermineEstimatedLevelCompleteTime(Research research, ResearchTeam team)
	{
		//Check to see if the eff per second is zero
		if(team.effortPerSec <= 0)
		{
			return float.MaxValue;
		}
		
		return (float)(research.effortRequiredLeft / team.effortPerSec);
	}

	/// <summary>
	/// Per-unit constants for each loadable resource type. Any other type, such as platinumMullets,
	/// returns 0.
	/// </summary>
	public double DetermineResourceDrainRate(ResourceType resourceType)
	{
		switch (resourceType)
		{

			case ResourceType.mullets:
				return 0.85;
			case ResourceType.ooze:
				return 0.4d;
			case ResourceType.wood:
				return 0.50d;
			case ResourceType.ore:
				return 0.45d;
			case ResourceType.gems:
				return 0.35d;
			case ResourceType.runestones:
				return 0.25d;
			case ResourceType.blueprints:
				return 0.125d;
			default:
				return 0;
		}
        
    }

	/// <summary>
	/// Per-unit effort constants, in the same type order as the drain table. Unlisted types return
	/// 0.
	/// </summary>
	public double DetermineResourceEffortAmount(ResourceType resourceType)
	{
		switch (resourceType)
		{

			case ResourceType.mullets:
				return 0.7d;
			case ResourceType.ooze:
				return 5;
			case ResourceType.wood:
				return 5d;
			case ResourceType.ore:
				return 9d;
			case ResourceType.gems:
				return 15d;
			case ResourceType.runestones:
				return 24;
			case ResourceType.blueprints:
				return 41;
			default:
				return 0;
		}

	}

	/// <summary>
	/// The divisor grows with feature level, so the same progress gives less XP later. Bands: below
	/// 5 uses 125, 5–7 uses 250, 8–10 uses 350, 11–13 uses 500, 14 and up uses 750. Example: 1000
	/// progress at level 6 gives 4 XP.
	/// </summary>
	public void GainResearchXP(double progressAmount)
	{
		//Determine the level
		double bonus;

		if (researchFeature.level < 5)
		{
			bonus = 125;
		}
		else if (researchFeature.level < 8)
		{
			bonus = 250;
		}
		else if (researchFeature.level < 11)
		{
			bonus = 350;
		}
		else if (researchFeature.level < 14)
		{
			bonus = 500;
		}
		else
		{
			bonus = 750;
		}
		
		researchFeature.GainXP(progressAmount / bonus, GM, researchParty);
	}

	public Research GetLockedResearch(UnlockType unlockType)
	{
		//Make a list to hold the locked researches
		List<Research> lockedResearches = new List<Research>();
		//Load up a list of possible researches
		List<ResearchData> possibleresearches = GM.researchDB.GetUnlockableResearch(unlockType);

		//Check each possible research to see if the player has it unlocked already
		//If not, then add it to the list
		foreach (ResearchData check in possibleresearches)
		{
			//get the research associated with this data check
			Research research = GM.player.GetResearch(check.id);

			//determine if locked
			if (!research.unlocked)
			{
				lockedResearches.Add(research);
			}
		}

		//Get the number of possibilities
		int maxNum = lockedResearches.Count;
		// Returns null when every unlockable research of this type is already unlocked. Callers
		// must handle that.
		if (maxNum == 0)
		{
			return null;
		}

		//Randomly select one to send back
		int rand = Random.Range(0, maxNum);

		return lockedResearches[rand];
	}
	public double GetMostAmountOfConsumedResources()
    {
		// Returns 0 when the player has no research entries.
		double biggestSum = 0;

		//iterate through the research list of the player
		foreach (Research research in GM.player.research)
        {
			double currentReasearchSum = research.GetTotalConsumedResources();
			if (currentReasearchSum > biggestSum)
            {
				biggestSum = currentReasearchSum;
            }
        }
		return biggestSum;
    }

	public int GetNumberOfResearchesAlreadyUnlocked(UnlockType unlockType)
	{
		//Load up a list of possible researches
		List<ResearchData> possibleResearches = GM.researchDB.GetUnlockableResearch(unlockType);
		int numUnlocked = 0;

		//Check each possible research to see if the player has it unlocked already
		foreach(ResearchData check in possibleResearches)
		{
			Research researchCheck = GM.player.GetResearch(check.id);
			if(researchCheck.unlocked)
				numUnlocked++;
		}

		return numUnlocked;
	}

	public ResearchTeam GetRandomCurrentResearchTeam()
	{
		//Make a list to hold the ones with research (currently researching)
		List<ResearchTeam> researchTeams = new List<ResearchTeam>();

		foreach (ResearchTeam team in GM.player.researchTeams)
		{
			if (team.research != null)
				researchTeams.Add(team);
		}

		int maxNum = researchTeams.Count;
		if (maxNum == 0)
		{
			return null;
		}

		int rand = Random.Range(0, maxNum);

		return researchTeams[rand];
	}

	/// <summary>
	/// Percent totals start at 1 and add each research's excess over 1, so bonuses stack
	/// additively. Example: 1.2 and 1.3 give 1.5, not 1.56. Flat totals start at 0 and add the raw
	/// amounts.
	/// </summary>
	public double GetSpecificResearchValue(GlobalModTypes bonusType, ModType modType = ModType.percent)
    {
		//make the initial mod type (either 0 or 1 depending on its mult or add)
        double initialBonusModType;
        if (modType == ModType.percent)
        {
			initialBonusModType = 1;
		}
		else
        {
			initialBonusModType = 0;
		}
		double totalBonus = initialBonusModType;

		// Check to see if it is at least level 1
		foreach (Research research in GM.player.research)
        {
			if (research.level >= 1)
            {
                ResearchData researchData = GM.researchDB.GetResearchData(research.id);
                if (researchData.bonusType == bonusType)
                {
                    if (researchData.bonusModType == ModType.percent && modType == ModType.percent)
                    {
                        if (research.bonusAmount == 0)
                        {
							// This writes back into the player's research, so a stored 0 becomes 1
							// the first time it is summed.
							research.bonusAmount = 1;
						}
						totalBonus += (research.bonusAmount - 1);
                    }
                    else if (researchData.bonusModType == ModType.flat && modType == ModType.flat)
                    {
						totalBonus += research.bonusAmount;
                    }
                }
            }
			
		}

		//Check if the power research has any positive effect
        if (powerUpgrade.level > 0 && totalBonus != 1)
        {
			totalBonus *= (powerUpgrade.effectAmount + 1);
		}
		return totalBonus;
    }

	public int GetTotalResearchWorkers()
	{
		int totalWorkers = 0;
		foreach(ResearchTeam team in GM.player.researchTeams)
		{
			totalWorkers += team.assignedWorkers;
		}

		return totalWorkers;
	}

	/// <summary>
	/// Halves only the effort left on each team's current level. Teams without research are
	/// skipped.
	/// </summary>
	public void HalveResearchTimeLeft()
	{
		foreach(ResearchTeam team in GM.player.researchTeams)
		{
			if(team.research != null)
			{
				team.research.effortRequiredLeft /= 2f;
			}
		}
	}

	/// <summary>
	/// Each box is loaded with the same typed amount until the player's stock reaches zero. Passing
	/// true skips the per-box UI refresh and hint, which then run once after the loop.
	/// </summary>
	public void LoadIntoAllResourceBoxes()
	{
		foreach(ResourceBox resBox in teamAssignedResourceBoxes)
		{
			if (GM.player.GetResource(selectedResourceToLoad).amount <= 0)
			{
				break;
			}
			selectedAssignedResourceBox = resBox;
			LoadIntoAssignedResources(true);
		}
		SetInitialAssignedResourcesState();
		currentResearchSlots[selectedTeam.slot].SetUpOnStart();
	}

	/// <summary>
	/// Fills only boxes with no resource or an amount of zero. Boxes that already hold something
	/// keep it.
	/// </summary>
	public void LoadIntoAllVacantResourceBoxes()
	{
		foreach (ResourceBox resBox in teamAssignedResourceBoxes)
		{
            if (resBox.resource == null)
            {
				selectedAssignedResourceBox = resBox;
				LoadIntoAssignedResources(true);

				continue;
            }


			if (resBox.resource.amount <= 0)
			{
				selectedAssignedResourceBox = resBox;
				LoadIntoAssignedResources(true);
			}
				
		}
		SetInitialAssignedResourcesState();
		currentResearchSlots[selectedTeam.slot].SetUpOnStart();
	}

	/// <summary>
	/// Loads the typed amount, capped by the player's stock, into selectedAssignedResourceBox. The
	/// input and box must be set first, and the text must parse as a number.
	/// </summary>
	public void LoadIntoAssignedResources(bool all = false)
	{
		//Gets the maximum the slot can hold
		double maxAmount = selectedTeam.GetUpgradeValue(0);
		//Get the amount that is being loaded
		double curAmount = System.Math.Min(double.Parse(loadResourceAmountInput.text), GM.player.GetResource(selectedResourceToLoad).amount);

		//Check if the box is empty or has no resource set yet
		if (selectedAssignedResourceBox.resource == null || selectedAssignedResourceBox.resource.amount == 0)
		{
			// Create a resource to hold the loaded amount
			Resource newResource = new Resource(selectedResourceToLoad, curAmount);

			// Assign the resource to the selected team box
			// Attempt to assign
			bool result = selectedTeam.AssignResources(newResource);

			// Check if it worked
			if (result)
			{
				//Take the resource from the player's inventory
				GM.player.SpendResource(selectedResourceToLoad, curAmount);
			}
		}
		// There is a resource already in this slot
		else
		{
			//Check if the resources are the same type, if yes then determine added value
			if(selectedAssignedResourceBox.resource.type == selectedResourceToLoad)
			{
				//determine new max amount
				double topMax = maxAmount - selectedAssignedResourceBox.resource.amount;

				// A full box returns before any spend. Without the all flag, this also skips the
				// UI refresh below.
				if (topMax <= 0)
				{
					return;
				}
				if (curAmount > topMax)
					curAmount = topMax;

				//Add to the preexisting amount
				selectedAssignedResourceBox.resource.amount += curAmount;

				//Take the resource from the player's inventory
				GM.player.SpendResource(selectedResourceToLoad, curAmount);
			}
			//If not the same type, then completely overwrite that slot
			else
			{
				//Refund this resource box
				RefundSelectedResourcesBox();

				// Create a resource to hold the loaded amount
				Resource newResource = new Resource(selectedResourceToLoad, curAmount);

				// Assign the resource to the selected team box
				// Attempt to assign
				bool result = selectedTeam.AssignResources(newResource);

				// Check if it worked
				if (result)
				{
					//Take the resource from the player's inventory
					GM.player.SpendResource(selectedResourceToLoad, curAmount);
				}
			}
		}

		// Skip the following steps so they dont get repeated
		if (all)
		{
			return;
		}

		//Update it
		SetInitialAssignedResourcesState();

		//Update the resource boxes on the team's parent slot
		currentResearchSlots[selectedTeam.slot].SetUpOnStart();

		//Check Hint
		Hint hint = GM.player.GetHint(54);
		if (!hint.completed)
		{
			GM.GenerateHintBox(ArrowDirection.downRight, 171, 5, "Next, you have to select a project to reasearch.  Click here to see a list of available projects.", "Click\nHere", 0);
			hint.CompleteHint();
		}
	}

	/// <summary>
	/// Pages hold 25 entries, and moving past the last page wraps to 1. Example: with 60 entries,
	/// pages go 1, 2, 3, then back to 1, since 60 &gt; 75 is false.
	/// </summary>
	public void NextPageAvailResearch()
	{
		if (numAvailableResearches > curPageAvailResearch * 25)
		{
			curPageAvailResearch++;
		}
		else
		{
			curPageAvailResearch = 1;
		}

		UpdateAvailableResearches();
	}

	public void NextPageMaxResearch()
	{
		if (numMaxResearches > curPageMaxResearch * 25)
		{
			curPageMaxResearch++;
		}
		else
		{
			curPageMaxResearch = 1;
		}

		UpdateMaxedResearches();
	}

	public void RefundSelectedResourcesBox()
	{
		// The order matters: the refund reads the box's resource, which the later lines remove
		// from the team and clear.
		GM.player.RefundResource(selectedAssignedResourceBox.resource);//completely refund the amount back to the player
		selectedTeam.assignedResources.Remove(selectedAssignedResourceBox.resource); //Remove from the team
		selectedAssignedResourceBox.resource = null; //Move the resource from the box

	}

	public void ResetTeamUpgrades()
	{
		//Check if completely refund is possible (in platinum muffy)
		if (GM.player.GetResource(ResourceType.platinumMullets).amount >= selectedTeam.CalcResetCost())
		{
			//Do it
			selectedTeam.ResetUpgrades(GM);

			//Refund resources
			foreach (ResourceBox resBox in teamAssignedResourceBoxes)
			{
				selectedAssignedResourceBox = resBox;
				RefundSelectedResourcesBox();
			}

			//Refresh the team
			ShowTeamDetailsPanel(selectedTeam);
		}
	}

	public void SelectResourceSlotToLoad(int slot)
	{
		selectedAssignedResourceBox = assignedResourcesBoxBtn[slot].GetComponentInChildren<ResourceBox>();

		for (int i = 0; i < 6; i++)
		{
			if (slot == i)
			{
				assignedResourcesBoxBtn[i].image.color = Color.green;
			}
			else
			{
				assignedResourcesBoxBtn[i].image.color = Color.white;
			}
		}
	}

	public void SetInitialAssignedResourcesState()
	{
        if (selectedTeam.research != null)
        {
            if (selectedTeam.research.id != 0)
            {
				//Display resources exhausted time here
				float timeToExhaust = selectedTeam.DetermineEmptyTime(GM, currentResearchSlots[selectedTeam.slot].data);
                if (timeToExhaust > 0)
                {
                    resExhaustedText.text = DisplayConversions.FormatTimeLeft(timeToExhaust);
                }
                else
                {
					resExhaustedText.text = "NOW!";
				}
            }
			else
            {
				resExhaustedText.text = "NO PROJECT!";
			}
        }
        else
        {
			resExhaustedText.text = "NO PROJECT!";
		}

		//Make the btns not selected and hide the loader
		// Hide the choose resources sections
		chooseResBox.gameObject.SetActive(false);
		chooseResLabel.gameObject.SetActive(false);

		//Hide Input
		loadResourceAmountInput.gameObject.SetActive(false);

		selectedAssignedResourceBox = null;
		// None of the seven loading buttons map to turds, so this marks that no resource type has
		// been picked yet.
		selectedResourceToLoad = ResourceType.turds;

		//Enable all of the unlocked boxes and assign
		int assignedResCount = selectedTeam.assignedResources.Count;
		int i = 0;
		// Upgrade 1's value is the number of usable boxes. The rest, up to six, are hidden and
		// disabled.
		for (; i < selectedTeam.GetUpgradeValue(1); i++)
		{
			assignedResourcesBoxBtn[i].image.color = Color.white;
			assignedResourcesBoxBtn[i].interactable = true;
            if (assignedResCount > i)
            {
				//Assign resource - sets quality and color as well
				teamAssignedResourceBoxes[i].AssignResource(selectedTeam.assignedResources[i]);
				teamAssignedResourceBoxes[i].ShowThis();
			}
            else
            {
				teamAssignedResourceBoxes[i].HideThis();
				teamAssignedResourceBoxes[i].ClearResource();
			}
		}

		//Disable all of the non-unlocked boxes
		for (; i < 6; i++)
		{
			teamAssignedResourceBoxes[i].HideThis();
			teamAssignedResourceBoxes[i].ClearResource();
			assignedResourcesBoxBtn[i].interactable = false;
		}

		//Disable all of the non-unlocked button resources
		i = 0;
		// Upgrade 3's value plus one is the number of loadable types in button order. Value 0
		// allows mullets only, and 6 allows all seven.
		for (; i < (selectedTeam.GetUpgradeValue(3) + 1); i++)
		{
			resourceLoadingButtons[i].interactable = true;
			resourceLoadingButtons[i].GetComponentsInChildren<Image>()[1].color = Color.white;
		}
		//Disable all of the non-unlocked boxes
		for (; i < 7; i++)
		{
			resourceLoadingButtons[i].interactable = false;
			resourceLoadingButtons[i].GetComponentsInChildren<Image>()[1].color = Color.clear;
		}

		loadResourceAmountInput.SetTextWithoutNotify("1");

	}		

	public void SetUpgrade3Icon()
	{
		Image img = teamUpgrade3Image;
		Sprite newSpr;
		// Shows the resource type that upgrade 3 unlocks next, in the same order as the loading
		// buttons. Level 6 and above fall through to blueprints.
		switch(selectedTeam.upgradeLevels[3])
		{
			case 0:
				newSpr = Resources.Load<Sprite>("Icons/Resources/mullets");
				break;
			case 1:
				newSpr = Resources.Load<Sprite>("Icons/Resources/Ooze");
				break;
			case 2:
				newSpr = Resources.Load<Sprite>("Icons/Resources/Wood");
				break;
			case 3:
				newSpr = Resources.Load<Sprite>("Icons/Resources/Ore");
				break;
			case 4:
				newSpr = Resources.Load<Sprite>("Icons/Resources/Gems");
				break;
			case 5:
				newSpr = Resources.Load<Sprite>("Icons/Resources/Runestones");
				break;
			default:
				newSpr = Resources.Load<Sprite>("Icons/Resources/Blueprints");
				break;
		}

		img.sprite = newSpr;
	}

	public void ShowAvailableResearchPanel()
	{
		CustomFunctions.ShowObject(availableResearchPanel, 0.5f);
		UpdateAvailableResearches();

		Hint hint = GM.player.GetHint(48);
		if (!hint.completed)
		{
			GM.GenerateHintBox(ArrowDirection.none, 80, -70, "Hover over the clock icon to see how long a project will take based on teh resources assigned to the team.  Choose a project and click 'Select'.", "Look\nHere", 0);
			hint.CompleteHint();
		}
	}

	public void ShowMaxedResearchPanel()
	{
		// Switch to the team tab
		CustomFunctions.ShowObject(maxedResearchPanel, 0.5f);

		UpdateMaxedResearches();
	}

	public void ShowResearchDetailsPanel(Research research)
	{
		//Show the panel and pause the game
		CustomFunctions.ShowObject(detailsPanel, 0.5f);
		showDetailsOpen = true;

		selectedResearch = research;

		//Load the data
		ResearchData data = GM.researchDB.GetResearchData(selectedResearch.id);

		//Determine the state for the research and set either start or stop and change the header slot to whatever room is available, or info that it
		// is being worked on if selected (could just use a text color)
		if (selectedResearch.level >= data.maxLevel)
		{
			startStopButton.gameObject.SetActive(false);
			detailsSlotBox.SetActive(false);
		}
		else if (selectedResearch.currentlyResearching)
		{
			startStopButton.gameObject.SetActive(false);
			detailsSlotBox.SetActive(true);
			detailsSlotText.text = (selectedResearch.slot + 1).ToString("n0"); ;
		}
		else
		{
			startStopButton.gameObject.SetActive(true);
			detailsSlotBox.SetActive(false);
		}

        //Based on unlock type (which means nonscaleable effect) lay it out different
        if (data.bonusType == GlobalModTypes.unlock)
        {
			addOrMultBox.SetActive(false);
			detailsBonusBox.SetActive(false);
		}
		else
        {
			addOrMultBox.SetActive(true);
			detailsBonusBox.SetActive(true);
		}

		//Populate the text
		detailsResearchImage.sprite = data.icon;
		detailsName.text = data.name;
		detailsDesc.text = data.desc;
		detailsLevelText.text = selectedResearch.level.ToString() + "/" + data.maxLevel.ToString();
		detailsEffectDesc.text = data.bonus;
		if (data.bonusModType == ModType.flat)
		{
			addOrMultImage.sprite = addSprite;
			addOrMultText.text = "Additive";
		}
		else
		{
			addOrMultImage.sprite = multSprite;
			addOrMultText.text = "Multiplicative";
		}
		// Flat bonuses show as whole numbers. Multipliers above 1 show their excess, so 1.25 shows
		// as 25.0%. Below 1 they show the raw value, so 0.8 shows as 80.0%.
		if (data.bonusModType == ModType.flat)
		{
			detailsBonusText.text = selectedResearch.bonusAmount.ToString("n0");
		}
		else
		{
			if (selectedResearch.bonusAmount > 1)
			{
				detailsBonusText.text = ((selectedResearch.bonusAmount - 1) * 100).ToString("n1") + "%";
			}
			else if (selectedResearch.bonusAmount == 1)
			{
				detailsBonusText.text = "0%";
			}
			else
			{
				detailsBonusText.text = (selectedResearch.bonusAmount * 100).ToString("n1") + "%";
			}
		}

		//Set the progress bar
		if (selectedResearch.level >= data.maxLevel)
		{
			detailsProgressBar.gameObject.SetActive(false);
		}
		else
		{
			detailsProgressBar.gameObject.SetActive(true);
			// Progress is effort already spent on this level: required minus left.
			CustomFunctions.SetExpBar(detailsProgressBar, 0, selectedResearch.effortRequired, selectedResearch.effortRequired - selectedResearch.effortRequiredLeft, true, true);
		}

		//Set the resource usage efficiencies
		detailsMulletsEff.text = data.mulletEfficiency.ToString("P0");
		detailsOozeEff.text = data.oozeEfficiency.ToString("P0");
		detailsWoodEff.text = data.woodEfficiency.ToString("P0");
		detailsOreEff.text = data.oreEfficiency.ToString("P0");
		detailsGemsEff.text = data.gemsEfficiency.ToString("P0");
		detailsRunestonesEff.text = data.runestonesEfficiency.ToString("P0");
		detailsBlueprintsEff.text = data.blueprintsEfficiency.ToString("P0");

		//Load the resource boxes
		mulletsUsed.AssignResource(selectedResearch.GetConsumedResource(ResourceType.mullets), false);
		oozeUsed.AssignResource(selectedResearch.GetConsumedResource(ResourceType.ooze), false);
		woodUsed.AssignResource(selectedResearch.GetConsumedResource(ResourceType.wood), false);
		oreUsed.AssignResource(selectedResearch.GetConsumedResource(ResourceType.ore), false);
		gemsUsed.AssignResource(selectedResearch.GetConsumedResource(ResourceType.gems), false);
		runestonesUsed.AssignResource(selectedResearch.GetConsumedResource(ResourceType.runestones), false);
		blueprintsUsed.AssignResource(selectedResearch.GetConsumedResource(ResourceType.blueprints), false);

		//Check Hint
		Hint hint = GM.player.GetHint(49);
		if (!hint.completed)
		{
			GM.GenerateHintBox(ArrowDirection.none, 80, -70, "Everything you could want to know about a project is shown on this project details screen.", "Look\nHere", 187);
			hint.CompleteHint();
		}
	}

	public void ShowTeamDetailsPanel(ResearchTeam team)
	{
		selectedTeam = team;

		// Switch to the team tab
		CustomFunctions.ShowObject(teamPanel, 0.5f);

		// Fill in the details
		teamNameText.text = "Research Team " + selectedTeam.GetTeamDisplayName();
		teamLevelText.text = selectedTeam.level.ToString("n0");
		teamExpBarText.text = selectedTeam.exp.ToString() + "/" + selectedTeam.expNext.ToString();
		CustomFunctions.SetExpBar(teamExpSlider, selectedTeam.expLast, selectedTeam.expNext, selectedTeam.exp);
		teamWorkersText.text = selectedTeam.assignedWorkers.ToString("n0");

		//Show the upgrades
		for (int i=0;i<5;i++)
		{
			// Display rules: upgrades 0 and 1 show plain values, 2 shows a percentage, and 3 shows
			// an icon instead of text. Upgrade 4 shows its value and half of it, so 0.2 shows "20%
			// / 10%".
			teamUpgLvlText[i].text = "LV" + selectedTeam.upgradeLevels[i].ToString("n0");
			if (i<2)
            {
				teamUpgValueText[i].text = selectedTeam.GetUpgradeValue(i).ToString("n0");
			}
			if(i==2)
            {
				teamUpgValueText[i].text = (selectedTeam.GetUpgradeValue(i) * 100).ToString() + "%";
            }
			if(i==3)
            {
				teamUpgValueText[i].text = "";
			}
			if(i==4)
            {
				teamUpgValueText[i].text = (selectedTeam.GetUpgradeValue(i) * 100).ToString() + "% / " + (selectedTeam.GetUpgradeValue(i) * 50).ToString() + "%";
            }
		}

		//Calculate available points
		int availPoints = selectedTeam.DetermineAvailablePoints(GM);
		availablePointsText.text = ("Available Points: " + availPoints.ToString("n0"));
		//Check if enough
		for(int i = 0; i <5; i++)
        {
			teamUpgCost[i].text = selectedTeam.GetUpgradeCost(i).ToString("n0");
            if (availPoints >= selectedTeam.GetUpgradeCost(i))
            {
				teamUpgButton[i].interactable = true;
			}
            else
            {
				teamUpgButton[i].interactable = false;
			}
		}

		//Check if it is maxed
		if (selectedTeam.GetUpgradeValue(0) >= 100000000)
        {
			teamUpgButton[0].gameObject.SetActive(false);
			teamUpgCost[0].text = "";
		}
        else
        {
			teamUpgButton[0].gameObject.SetActive(true);
		}
		if(selectedTeam.GetUpgradeValue(1) >= 6)
        {
			teamUpgButton[1].gameObject.SetActive(false);
			teamUpgValueText[1].text = "6 (MAX)";
			teamUpgCost[1].text = "";
		}
        else
        {
			teamUpgButton[1].gameObject.SetActive(true);
		}
		if (selectedTeam.GetUpgradeValue(3) >= 6)
        {
			teamUpgButton[3].gameObject.SetActive(false);
			teamUpgCost[3].text = "";
		}
        else
        {
			teamUpgButton[3].gameObject.SetActive(true);
		}
		if (selectedTeam.GetUpgradeValue(4) <= 0.05)
        {
			teamUpgButton[4].gameObject.SetActive(false);
			teamUpgCost[4].text = "";
		}
        else
        {
			teamUpgButton[4].gameObject.SetActive(true);
		}

		//Set the upgrade resource icon
		SetUpgrade3Icon();

		//Button to standardize the team
		double resetCost = selectedTeam.CalcResetCost();
		resetUpgBtnText.text = resetCost.ToString("n0");
		// Reset is disabled when it cannot be afforded or there is nothing to reset.
		if (resetCost > GM.player.GetResource(ResourceType.platinumMullets).amount)
		{
			resetUpgradesBtn.interactable = false;
		}
        else if (selectedTeam.GetTotalNumberOfUpgrades() <= 0)
        {
			resetUpgradesBtn.interactable = false;
        }
        else
        {
			resetUpgradesBtn.interactable = true;
        }

		//Load the current upgrade
		// Check to see if the team has anything
		if (selectedTeam.research == null)
		{
			teamCurrentResearchImage.color = Color.clear;
			teamCurrentResearchNameText.text = "No Research Selected";
            changeResearchBtnText.text = "Choose Research";
			durationRemainingText.text = "N/A";
		}
		else if (selectedTeam.research.id == 0)
		{
			teamCurrentResearchImage.color = Color.clear;
			teamCurrentResearchNameText.text = "No Research Selected";
            changeResearchBtnText.text = "Choose Research";
			durationRemainingText.text = "N/A";
		}
		else
		{
			teamCurrentResearchImage.color = Color.white;
			teamCurrentResearchImage.sprite = currentResearchSlots[selectedTeam.slot].data.icon;
			teamCurrentResearchNameText.text = currentResearchSlots[selectedTeam.slot].data.name;
			changeResearchBtnText.text = "Change Research";
			durationRemainingText.text = "~" + DisplayConversions.FormatTime_D_H_M_S(DetermineEstimatedLevelCompleteTime(selectedTeam.research, selectedTeam), 2);
		}

		// Hide the choose resources sections
		SetInitialAssignedResourcesState();

		//Check Hint
		Hint hint = GM.player.GetHint(47);
        if (!hint.completed)
        {
			GM.GenerateHintBox(ArrowDirection.upLeft, -6, 51, "This is the team name, level, and exp.  Teams gain upgrade points when they level up and they gain exp by doing research.", "Look\nHere", 181);
			hint.CompleteHint();
		}
	}

	public void StartThisResearch()
	{
		ResearchData data = GM.researchDB.GetResearchData(selectedResearch.id);

		// Check if anything is being researched
		if (selectedTeam.research != null)
		{
			if(selectedTeam.research.id != 0)
			{
				// Stop the research from researching
				selectedTeam.research.currentlyResearching = false;
			}
		}

		// Set the current team's research - acount for any previous ones
		selectedTeam.StartResearch(selectedResearch);

		// Set the current research (this one) to research
		selectedResearch.currentlyResearching = true;
		// These flags must be set before SetupOnStartup below, which rebuilds the available list
		// and would otherwise still show this research.
		selectedResearch.slot = selectedTeam.slot;

		// Put this research into the research slot
		currentResearchSlots[selectedTeam.slot].LoadResearch(selectedResearch, data);

		// Refresh the research list
		SetupOnStartup();

		//Close and hide
		CloseDetailsPanel();
		CloseAvailableResearchPanel();


		ShowTeamDetailsPanel(selectedTeam);
	}

	public void UpdateAvailableResearches()
	{
        //First order the list by shortest needed for level completion
        GM.player.research = GM.player.research.OrderBy(res => res.effortRequiredLeft).ToList();
        //determine number possible
        numAvailableResearches = 0;
        // The first pass only counts entries for the page button. The second fills slots, skipping
        // the entries that belong to earlier pages.
        foreach (Research research in GM.player.research) {
            ResearchData data = GM.researchDB.GetResearchData(research.id);
            if (research.unlocked)
				if (!research.currentlyResearching)
					if (research.level < data.maxLevel)
						//show it
						numAvailableResearches++;						
		}

        if (numAvailableResearches > 25)
        {
			nextPageAvailResearchButton.gameObject.SetActive(true);
		}
        else
        {
			nextPageAvailResearchButton.gameObject.SetActive(false);
		}


        int listIndexer = 0; //defines how deep we are into the global research list
        int listToShowIndexer = 0; //defines how deep we are into parts of list that should be shown
        foreach (Research research in GM.player.research)
        {
            ResearchData data = GM.researchDB.GetResearchData(research.id);
            if (research.unlocked)
            {
				if(!research.currentlyResearching)
                {
                    if (research.level < data.maxLevel)
                    {
                        //Shows only research that exists in the current page
						listToShowIndexer++;
                        // Example: on page 2 the first 25 matches are skipped, and matches 26–50
                        // fill the slots.
                        if (listToShowIndexer > (curPageAvailResearch - 1) * 25)
                        {
							//Expose the box
							CustomFunctions.ShowObject(availableResearchSlots[listIndexer].gameObject, 0f);
							//place this research off the list
							availableResearchSlots[listIndexer].LoadResearch(research, data);
							//increment the list indexer
							listIndexer++;
							if (listIndexer >= 25)
								break;
						}						
					}
				}				
			}			
		}

        //Hide everything that wasn't loaded up
		while(listIndexer < 25)
        {
			availableResearchSlots[listIndexer].ClearResearch();
			CustomFunctions.HideObject(availableResearchSlots[listIndexer].gameObject, 0f);
			listIndexer++;
		}
		//text description changes handeled in researchdetails panel
	}

	public void UpdateBonusIconTooltips()
	{

		GM.tooltipPopup.tooltips[bonusIcon.name] = "<size=18>Speed Bonus: " + overallSpeedMod.ToString("n2") + "x</size>" +
			"\n<size=12><i>Affects how fast resources are consumed</i></size>" +
			"\n\n<size=18>Efficiency Bonus: " + overallEfficiencyMod.ToString("n2") + "x</size>" +
			"\n<size=12><i>Affects progress awarded per resource</i></size>" +
			"\n\n<size=18>Hero Bonus: " + researchParty.partyEffect.ToString("n2") + "x</size>" +
			"\n<size=12><i>Applies to both research speed and efficiency</i></size>";
	}

	public void UpdateCurrentResearch(float duration)
	{
		//Update each ResearchSlot's Team with the tick period (for now just use 1 second)
		foreach (ResearchSlot slot in currentResearchSlots)
        {
            // The upgrade alert is refreshed every tick for every slot, even slots with no
            // research.
            if (slot.researchTeam.HasEnoughPointsToUpgrade(GM))
            {
				slot.AlertUpgradeAvailable();
            }
            else
            {
				slot.AlertCancel();
            }
			

			// First check if there is anything in this slot (should be the team too)
			if (slot.researchTeam.research != null)
			{
				// Check if the selected research is valid (not 0) then move on
				if (slot.researchTeam.research.id > 0)
				{
					// Advance the Research (the calculations for efficiency is done "into" that method
					slot.researchTeam.AdvanceResearch(duration, slot.data, GM, overallSpeedMod, overallEfficiencyMod);

                    //Check for inspiration
                    if (slot.researchTeam.inspireTimer < 0)
                    {
						BuildingUpgrade building = GM.player.GetBuilding(35).GetBuildingUpgrade(2);
                        if (building.level > 0)
                        {
							if (Random.Range(0f, 1f) < building.effectAmount)
                            {
								//Get two hours of progress
								slot.researchTeam.AdvanceResearch(7200, slot.data, GM, overallSpeedMod, overallEfficiencyMod, true);
								slot.researchTeam.inspireTimer = 86400;
								GM.PopUpBox("You had a breakthrough on the research " + slot.data.name + "!  You just made 2 hours of progress for free!  " + RandomGenerators.GetCongrats(), 3, GM.researchGroup, 2f, "Icons/UI/exclamation");
							}
						}
					}

					// Update the UI (current research text, progress bar)
					slot.UpdateTeamDisplay();
				}
				else
				{
					// A slot holding research with id 0 or below is cleared here on the next tick.
					slot.ClearResearch();
				}
			}
		}


	}

    public void UpdateFeatureXP()
	{
		researchXpBar.value = (float)CustomFunctions.PercentToNextLevel(researchFeature.XPforLastLevel, researchFeature.XPforNextLevel, researchFeature.XP);
		researchLevelText.text = researchFeature.level.ToString("n0");
	}

	public void UpdateMaxedResearches()
	{
		//determine number possible to unlock and check that against the page of boxes and get how many pages possible
		numMaxResearches = 0;

		foreach (Research research in GM.player.research)
		{
			ResearchData data = GM.researchDB.GetResearchData(research.id);
            if (research.level >= data.maxLevel)
            {
				numMaxResearches++;
			}
		}
		//Show or hide the page button
        if (numMaxResearches > 25)
        {
			nextPageMaxResearchButton.gameObject.SetActive(true);
		}
        else
        {
			nextPageMaxResearchButton.gameObject.SetActive(false);
		}

		int listIndexer = 0; //defines how deep we are into the global research list
		int listToShowIndexer = 0; //defines how deep we are into parts of list that should be shown
		foreach (Research research in GM.player.research)
		{
			ResearchData data = GM.researchDB.GetResearchData(research.id);
			if (research.level >= data.maxLevel)
			{
				//Shows only research that exists in the current page
				listToShowIndexer++;
				if (listToShowIndexer > (curPageMaxResearch - 1) * 25)
				{
					//Expose the box
					CustomFunctions.ShowObject(maxResearchSlots[listIndexer].gameObject, 0f);
					//place this research off the list
					maxResearchSlots[listIndexer].LoadResearch(research, data);
					//increment the list indexer
					listIndexer++;
					if (listIndexer >= 25)
						break;
				}
			}
		}

		//Hide everything that wasn't loaded up
		while (listIndexer < 25)
		{
			maxResearchSlots[listIndexer].ClearResearch();
			CustomFunctions.HideObject(maxResearchSlots[listIndexer].gameObject, 0f);
			listIndexer++;
		}
		//text description changes handeled in researchdetails panel
	}

    public void UpdateMods()
    {
        double locTotalBonus;

        //get party effect
        double partyMod = researchParty.CalculatePartyEffect();

        //get talent bonuses
        locTotalBonus = GM.player.TalentBonusRollUp(researchParty.heroes, 52, 0);
        locTotalBonus += (GM.player.TalentBonusRollUp(GM.player.heroes, 52, 1) - 1);
        double talentMod = locTotalBonus;

        //Get an overall speed mod from talents and techs
        double researchGMSpeedMod = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.researchSpeed, GM).calcMultValue;
        double researchGMEfficiencyMod = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.researchEfficiency, GM).calcMultValue;

        //Get an overall boost that is distributed between efficiency and speed
        double researchBoostMod = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.researchBoost, GM).calcMultValue;

        //Get mod from building upgrade
        double locEffMod = 1;
        double locSpeedMod = 1;
        if (efficiencyUpgrade.level > 0)
        {
			locEffMod += efficiencyUpgrade.effectAmount;
		}
        if (speedUpgrade.level > 0)
        {
			locSpeedMod += speedUpgrade.effectAmount;
		}

		// Speed includes talents but efficiency does not. Both include party, global and boost
		// mods. Example: 1.5 × 1.2 × 1.1 × 1 × 1 gives 1.98.
		overallSpeedMod = locSpeedMod * partyMod * talentMod * researchGMSpeedMod * researchBoostMod;
		overallEfficiencyMod = locEffMod * partyMod * researchGMEfficiencyMod * researchBoostMod;

		//Update any tooltips
		UpdateBonusIconTooltips();

		//others
		resTeamPointsMod = System.Convert.ToInt32(GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.researchTeamUpgPoints, GM).calcAddValue);
	}

    /// <summary>
    /// Unlocks at most one team, the first locked one in list order, and returns it. It returns
    /// null when all are unlocked. The refresh runs either way.
    /// </summary>
    public ResearchTeam UnlockNextResearchTeam()
    {
		ResearchTeam possTeam = null;

		// Loop through the teams to find a team that is still locked, if there is, unlock it then refresh the slots - make sure to use break or return
		foreach (ResearchTeam team in GM.player.researchTeams)
		{
			// Check if the team is locked
			if (!team.unlocked)
			{
				// Unlock the team
				team.Unlock();
				possTeam = team;
				break;
			}
        }

		// Refresh the activity
		SetupOnStartup();

		return possTeam;
	}

	public void UnlockNextTeam()
	{
		UnlockNextResearchTeam();
	}

	public void UpgradeTeam(int whichUpgrade)
	{
		selectedTeam.Upgrade(whichUpgrade, GM);
		if (whichUpgrade == 3)
		{
			SetUpgrade3Icon();
		}
		foreach (ResearchSlot slot in currentResearchSlots)
		{
			slot.UpdateUpgradeLevels();
		}
	}

	public void ValidateAmountEntered()
	{
		ChangeAmountToLoadButton(0);
	}

	public void WorkerAddToTeam()
	{
		// Check if anyone is available
		if(GM.player.GetAvailableWorkers(GM) > 0)
		{
			// Add to the team
			selectedTeam.assignedWorkers++;
		}

		// Update the number of workers
		teamWorkersText.text = selectedTeam.assignedWorkers.ToString("n0");

		// Update the slot
		currentResearchSlots[selectedTeam.slot].UpdateWorkerAmount();

		// Update the header worker text
		GM.UpdateWorkerHeaderText();
	}

	public void WorkerRemoveFromTeam()
	{
		// Check if someone is in the team
		if(selectedTeam.assignedWorkers > 0)
		{
			// Remove from the team
			selectedTeam.assignedWorkers--;
		}

		// Update the number of workers
		teamWorkersText.text = selectedTeam.assignedWorkers.ToString("n0");

		// Update the slot
		currentResearchSlots[selectedTeam.slot].UpdateWorkerAmount();

		// Update the header worker text
		GM.UpdateWorkerHeaderText();
	}
}
