using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ResearchSlot : MonoBehaviour {
    public GameManager GM;
    public ResearchTeam researchTeam;
    public ResearchData data;

    public GameObject researchSlot; //entire team box
    public int slotNumber;
    public TextMeshProUGUI levelText; //shows level/maxLevel
    public Image researchImage;
    public Button ManageTeamBtn;
    public Slider progressBar; //updates the progress bar on active research or the required amounts of resources for the viewer 
    public ResearchSlotType slotType;
    public int slotID; //used for active team slots 1 to 30 for teams, and id of research to view if this is the view icon slot

    //team remaining is in this GOs research team, reference this team's research when needed
    public TextMeshProUGUI teamNameText;
    public TextMeshProUGUI teamLevelText; //team level
    public List<TextMeshProUGUI> upgradeLevelsText; //holds eps, preservation, luck, boost costs and their value level
    public List<ResourceBox> loadedResourceImages; //item 1 is ominite, 2 is magmaite, 2 is dominium, 3 is blue memory, 4 is red memory, 5 is green memory
    public TextMeshProUGUI workerAmount;
    public TextMeshProUGUI timeLeft;
    
    public bool hasAvailableUpgradePoints;

    public Research research; //if in research tab not manage tab (build new research stuff)
    public TextMeshProUGUI descText; //if in research tab not manage tab
    public Image tipImage; //the time left info image used for tooltip

    public void Start() {
        if (tipImage!=null)
        tipImage.gameObject.name = Random.Range(2f, 3f).ToString();
        if (slotType == ResearchSlotType.available)
        researchImage.gameObject.name = Random.Range(5f, 6f).ToString();
    }

    public void AlertUpgradeAvailable() {
        // Red marks unspent upgrade points; AlertCancel puts the button back to white.
        ManageTeamBtn.GetComponent<Image>().color = Color.red;
        hasAvailableUpgradePoints = true;
    }

    public void AlertCancel() {
        ManageTeamBtn.GetComponent<Image>().color = Color.white;
        hasAvailableUpgradePoints = false;
    }

    public void ClearResearch() {
        researchTeam.ClearResearch();
        data = null;
        researchImage.color = Color.clear;
        levelText.text = "";
        if (progressBar != null)
        progressBar.gameObject.SetActive(false);
    }

    public void LoadResearch(Research research, ResearchData data) {
        this.data = data;
        researchImage.color = Color.white;
        researchImage.sprite = data.icon;
        levelText.text = research.level + "/" + data.maxLevel;
        // Only team slots use this time, for the timeLeft text.
        double time = research.effortRequiredLeft / researchTeam.effortPerSec;
        // Progress is the finished share of effort, e.g. required 200 and 50 left gives 0.75.
        if (progressBar != null) //only currently active teams have a progressBar attached, not for viewing available research
            progressBar.value = 1f - ((float)research.effortRequiredLeft / (float)research.effortRequired);

        //tooltip that popsup
        GM.tooltipPopup.tooltips[researchImage.name] = "<size=22>" +
            data.name + "</size>\n" + data.desc;

        if (slotType == ResearchSlotType.team) { //team viewer
            // Id 0 means no research, so the slot is cleared and the team is never started.
            if (research.id == 0) {
                ClearResearch();
                return;
            } else {
                researchTeam.StartResearch(research);
                // Team slots always need a progressBar and timeLeft, since neither is null checked
                // here.
                progressBar.gameObject.SetActive(true);
                timeLeft.text = DisplayConversions.FormatTimeLeft((float)time);
            }
        } else { //available for viewing
            this.research = research;
            // Unlock research shows its own short text; every other bonus type shares the global
            // mod description.
            if (data.bonusType == GlobalModTypes.unlock)
                descText.text = data.shortDesc;
            else
                descText.text =  CustomFunctions.GetGlobalModDescription(data.bonusType);

            if (tipImage != null)
                UpdateDurationTooltip();
        }
    }

    public void LoadResearchTeam(ResearchTeam team) {
        this.researchTeam = team;
        SetUpOnStart();
    }

    public void UpdateResourceBoxes() {
        //items 1 to 6 are the resources needed to halve the resource requirement for recipe
        int i = 0;
        // A null list becomes empty so the loop below still clears and hides all six boxes.
        if (researchTeam.assignedResources == null) researchTeam.assignedResources = new List<Resource>();
        foreach (Resource res in researchTeam.assignedResources) {
            // Boxes fill in list order and are forced to show even if that resource was never
            // gained.
            loadedResourceImages[i].AssignResource(res, true);
            i++;
        }
        // Carries on from where the assigned resources stopped, e.g. 2 assigned hides boxes 2 to
        // 5.
        for (; i < 6; i++) {
            loadedResourceImages[i].ClearResource();
            loadedResourceImages[i].HideThis();
        }
    }

    //position of active research team slot in research tab needs to match team.slotNumber
    public void SetUpOnStart() {  
        if (slotType == ResearchSlotType.team) { //if this is a team in the research tab with button to manage team (open manage window)
            // Locked teams are hidden, but their upgrade levels and resource boxes are still
            // refreshed below.
            if (researchTeam.unlocked == false) {
                CustomFunctions.HideObject(researchSlot, 0f);
            } else {
                CustomFunctions.ShowObject(researchSlot, 0f);
                teamNameText.text = "Team " + researchTeam.GetTeamDisplayName();
                teamLevelText.text = researchTeam.level.ToString("n0");
                workerAmount.text = researchTeam.assignedWorkers.ToString("n0");
                if (researchTeam.research != null) {
                    if (researchTeam.research.id == 0) {
                        ClearResearch();
                    } else {
                        // Swaps the team's reference for the one GM.player returns for the same
                        // id.
                        researchTeam.research = GM.player.GetResearch(researchTeam.research.id);
                        data = GM.researchDB.GetResearchData(researchTeam.research.id);
                        researchImage.sprite = data.icon;
                        // Team slots get this tooltip, which differs from the one LoadResearch
                        // sets.
                        GM.tooltipPopup.tooltips[researchImage.name] = data.name + "\n" + data.desc + "\n\nClick here for more info.";
                        levelText.text = researchTeam.research.level + "/" + data.maxLevel;
                    }
                } else {
                    ClearResearch();
                }
                // UpdateTeamDisplay reads data, so it has to run after data is loaded above.
                UpdateWorkerAmount();
                UpdateTeamDisplay();
            }

            UpdateUpgradeLevels();
            UpdateResourceBoxes();
            return;
        }
    }

    public void ResearchIconClicked() {
        ShowResearchDetailsPanel();
    }

    public void ShowResearchDetailsPanel() {
        if (slotType == ResearchSlotType.team) {
            GM.researchManager.ShowResearchDetailsPanel(researchTeam.research);
        } else {
            GM.researchManager.ShowResearchDetailsPanel(research);
        }
    }

    public void ShowTeamDetailsPanel() {
        GM.researchManager.ShowTeamDetailsPanel(researchTeam);
    }

    public void UpdateTeamDisplay() {
        if (slotType == ResearchSlotType.team) { //if this is an active research team
            if (researchTeam.research == null) { //if no research assigned
                researchImage.color = Color.clear;
                levelText.text = "--/--";
            } 
            else if (researchTeam.research.level >= data.maxLevel) { //upgrade is at max level
                ClearResearch();
            } else { //if research assigned and not at max level (shown level at start of this method)
                levelText.text = researchTeam.research.level + "/" + data.maxLevel;
                // A team with no effort per second would never finish, so no division is done.
                if (researchTeam.effortPerSec == 0) {
                    timeLeft.text = "INFINITY";
                } else {
                    double time = researchTeam.research.effortRequiredLeft / researchTeam.effortPerSec;
                    timeLeft.text = DisplayConversions.FormatTimeLeft((float)time);
                }
                progressBar.value = 1f - ((float)researchTeam.research.effortRequiredLeft / (float)researchTeam.research.effortRequired);
            }
        } else { //if this is an available viewer
            progressBar.value = 1f - ((float)research.effortRequiredLeft / (float)research.effortRequired);
            levelText.text = research.level + "/" + data.maxLevel;
        }
    }

    public void UpdateDurationTooltip() {
        // The estimate depends on the selected team and its resources, so call this again when
        // either changes.
        GM.tooltipPopup.tooltips[tipImage.name] = "Expected duration for next level with selected team and the resources currently assigned to it:\n<size=24><b>" +
            DisplayConversions.FormatTime_D_H_M_S(GM.researchManager.DetermineEstimatedLevelCompleteTime(research, GM.researchManager.selectedTeam), 2) + "</b></size>";
    }

    public void UpdateUpgradeLevels() {
        // Exactly four values in order: eps, preservation, luck, boost. Both lists need at least
        // four entries.
        for (int i = 0; i < 4; i++) {
            upgradeLevelsText[i].text = researchTeam.upgradeLevels[i].ToString("n0");
        }
    }

    public void UpdateWorkerAmount() {
        workerAmount.text = researchTeam.assignedWorkers.ToString("n0");
    }
}
