/*
 * Runs the talent screen for the selected hero. It lays out the talent slots, shows the chosen
 * talent's details and cost, spends points on upgrades and unlocks talents whose prerequisites are
 * met. DisplayTalentGrid is the main refresh: it first calls SetFamilyTooltips, which sets the
 * four cost multipliers that DetermineLevelUpCost reads, then fills every slot and runs
 * CheckUnlocks. DisplaySelectedTalent stores the selectedTalent/selectedData pair, and
 * UpgradeSelectedTalent acts on that pair before redrawing both the detail panels and the grid. A
 * slot's position among the container's children serves as its talent id, so talentSlots is
 * indexed directly by talent id.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class TalentManager : MonoBehaviour
{
    /// <summary>
    /// Seconds gathered since the last reset-button refresh in Update; set back to zero each time
    /// it passes tickPeriod.
    /// </summary>
    public float tickTime;
    public readonly float tickPeriod = 1f;  // The amount of time (s) for a normal interval

    /// <summary>
    /// Set together with selectedData by DisplaySelectedTalent and cleared together by
    /// UnselectTalent or a fresh grid; UpgradeSelectedTalent and DetermineLevelUpCost expect both
    /// to be non-null.
    /// </summary>
    public Talent selectedTalent;
    public TalentData selectedData;
    /// <summary>
    /// The slot for selectedTalent; UpgradeSelectedTalent uses it as the parent for the floating
    /// upgrade message.
    /// </summary>
    public TalentSlot selectedTalentSlot;
    public TalentDatabase talentDatabase;


    public GameManager GM;
    public TooltipPopup tooltipPopup;
    public Transform upgradesContainer;

    /// <summary>
    /// Filled in Start from the container's children; DisplayTalentGrid gives each slot its array
    /// index as slotID, so talentSlots[id] is the slot for talent id.
    /// </summary>
    public TalentSlot[] talentSlots;

    public Transform scrollingContent;


    [Header("Points Panel")]
    public TextMeshProUGUI pointsAvailableText;
    public TextMeshProUGUI pointsInvestedText;
    public Button resetPointsButton;
    public Image resetPointsTimer;

    [Header("Upgrade Cost Panel")]
    public GameObject upgradePanel;
    public TextMeshProUGUI upgradeCostText;
    public Button upgradeTalentButton;
    public TextMeshProUGUI upgradeBtnText;

    [Header("Preview Effect Panel")]
    public GameObject previewEffectPanel;
    public TextMeshProUGUI levelText;
    public TextMeshProUGUI talentNameText;
    public TextMeshProUGUI talentDescText;
    public TextMeshProUGUI talentNextEffectText;
    public TextMeshProUGUI talentQuoteText;

    [Header("Message Box")]
    public GameObject plusOnePrefab;

    [Header("Family Images")]
    public Image brawlerFamily;
    public Image magusFamily;
    public Image rogueFamily;
    public Image engineerFamily;

    /// <summary>
    /// Cost multipliers per class family, rewritten by SetFamilyTooltips from the hero's current
    /// class and read by DetermineLevelUpCost; 1 means normal cost and 2 means double.
    /// </summary>
    public float brawlerCostMult = 1f;
    public float magusCostMult = 1f;
    public float rogueCostMult = 1f;
    public float engineerCostMult = 1f;



    // Start is called before the first frame update
    public void Start()
    {
        // GetComponentsInChildren returns children in hierarchy order, and that order becomes the
        // talent id mapping, so reordering slots in the scene changes which talent each slot
        // shows.
        talentSlots = upgradesContainer.GetComponentsInChildren<TalentSlot>();
        CustomFunctions.HideObject(previewEffectPanel, 0.5f);
        CustomFunctions.HideObject(upgradePanel, 0.5f);
    }

    // Update is called once per frame
    public void Update()
    {
        // Accumulates frame time so the reset countdown text is rebuilt about once a second
        // instead of every frame.
        tickTime = tickTime + Time.deltaTime;
        if (tickTime > tickPeriod)
        {
            // The tooltip and button only change while the talents panel is the one showing; ticks
            // on other panels just reset the timer.
            if (GM.heroManager.currentPanel == GM.heroManager.talentsPanel)
            {
                // A countdown at or below zero means a reset is allowed; any positive value
                // disables the button and shows the formatted time left.
                if (GM.heroManager.selectedHero.talentResetCountdown <= 0)
                {
                    // Tooltips are stored under the UI object's name, so renaming resetPointsTimer
                    // in the scene detaches this text.
                    tooltipPopup.tooltips[resetPointsTimer.name] = "Reset Available Now";
                    resetPointsButton.interactable = true;
                }
                else
                {
                    tooltipPopup.tooltips[resetPointsTimer.name] = "Reset Available in:\n" + DisplayConversions.FormatTimeLeft(GM.heroManager.selectedHero.talentResetCountdown);
                    resetPointsButton.interactable = false;
                }
            }            
            // Setting the timer to zero rather than subtracting the period drops any overshoot, so
            // refreshes drift slightly later than exactly once a second.
            tickTime = 0f;
        }
    }

    /// <summary>
    /// Redraws every slot for the selected hero. With fresh true it also clears the selection,
    /// hides the detail panels at once and scrolls the content back; with false, slots keep their
    /// selected flag so an open selection survives the redraw.
    /// </summary>
    public void DisplayTalentGrid(bool fresh)
    {
        // Runs first because it sets the family cost multipliers that slot setup and later cost
        // checks depend on.
        SetFamilyTooltips();

        if (fresh)
        {
            selectedData = null;
            selectedTalent = null;
            CustomFunctions.HideObject(previewEffectPanel, 0f);
            CustomFunctions.HideObject(upgradePanel, 0f);
            // Only x and y are zeroed, and on the world position; z is kept.
            Vector3 newPos = scrollingContent.position;
            newPos.x = 0f;
            newPos.y = 0f;
            scrollingContent.position = newPos;
        }

        // Check if ironman research will unlock new talents
        Research ironManResearch = GM.player.GetResearch(27);
        // Each research level unlocks one more talent in 64–67 on top of the ones below it, e.g.
        // level 2 unlocks 64 and 65, and level 4 or higher unlocks all four.
        if (ironManResearch.level > 0)
        {
            GM.heroManager.selectedHero.GetTalent(64).Unlock();
        }
        if (ironManResearch.level > 1)
        {
            GM.heroManager.selectedHero.GetTalent(65).Unlock();
        }
        if (ironManResearch.level > 2)
        {
            GM.heroManager.selectedHero.GetTalent(66).Unlock();
        }
        if (ironManResearch.level > 3)
        {
            GM.heroManager.selectedHero.GetTalent(67).Unlock();
        }
        
        

        int slotIterationNumber = 0;
        foreach (TalentSlot slot in talentSlots)
        {
            if (fresh)
            {
                slot.selected = false;
            }
            // Ids are reassigned on every redraw from iteration order, keeping slotID equal to the
            // array index used elsewhere.
            slot.slotID = slotIterationNumber;
            TalentData data = TalentDatabase.GetTalentData(slot.slotID);
            // Slots with no database entry are hidden, so the container can hold more slots than
            // there are defined talents.
            if (data == null)
            {
                slot.gameObject.SetActive(false);
            }
            else
            {
                Talent talent = GM.heroManager.selectedHero.GetTalent(slot.slotID);
                slot.SetUpTalentSlot(talent, data);
            }
            slotIterationNumber++;
        }

        // Runs after the slots are set up, so a talent it unlocks here shows as unlocked only on
        // the next redraw.
        CheckUnlocks();

        // Available points are earned minus used; the same difference is recomputed wherever
        // affordability is checked.
        pointsAvailableText.text = (GM.heroManager.selectedHero.talentPointsEarned - GM.heroManager.selectedHero.talentPointsUsed).ToString("n0");
        pointsInvestedText.text = GM.heroManager.selectedHero.talentPointsUsed.ToString("n0");
    }

    /// <summary>
    /// Makes the given talent the selection and fills the preview and upgrade panels. The upgrade
    /// button is enabled only when the talent is not maxed and the unlock or level-up cost fits in
    /// the available points. Example: 10 earned, 4 used leaves 6, so a cost of 7 disables the
    /// button.
    /// </summary>
    public void DisplaySelectedTalent(Talent talent, TalentData talentData)
    {
        // The old slot's frame is cleared before the new one is set; when the same talent is
        // chosen again, its frame is simply set back to selected.
        if (selectedTalent != null && selectedData != null)
        {
            talentSlots[selectedTalent.id].selected = false;
            talentSlots[selectedTalent.id].SetFrame();
        }

        talentSlots[talent.id].selected = true;
        talentSlots[talent.id].SetFrame();
        selectedTalentSlot = talentSlots[talent.id];

        selectedTalent = talent;
        selectedData = talentData;

        bool maxedOut = false;
        // maxedOut is only used in the unlocked branch; a locked talent is handled before the
        // max-level check matters.
        if (selectedTalent.level >= selectedData.maxLevel)
        {
            maxedOut = true;
        }



        CustomFunctions.ShowObject(previewEffectPanel, 0.5f);
        CustomFunctions.ShowObject(upgradePanel, 0.5f);
        



        levelText.text = selectedTalent.level.ToString("n0");
        talentNameText.text = selectedData.talentName;
        // The final false/true argument picks the current-effect text here and the next-level text
        // in the upgrade branch below.
        talentDescText.text = talent.GetBonusDisplayString(GM, selectedData, GM.heroManager.selectedHero, false);
        talentQuoteText.text = selectedData.talentQuote;
        talentNextEffectText.text = "";
        // Level -1 marks a locked talent, matching the check in DetermineLevelUpCost; the cost
        // shown is the raw unlockCost without family multipliers.
        if (talent.level < 0)
        {
            // the talent is locked    
            levelText.text = "-";
            upgradeBtnText.text = "Unlock Talent";
            upgradeCostText.text = talentData.unlockCost.ToString("n0");
            if (talentData.unlockCost > GM.heroManager.selectedHero.talentPointsEarned - GM.heroManager.selectedHero.talentPointsUsed)
            {
                upgradeTalentButton.interactable = false;
                tooltipPopup.tooltips[upgradeTalentButton.name] = "You cannot afford to unlock that, dweebus!";
            }
            else
            {
                upgradeTalentButton.interactable = true;
            }
        }
        else
        {
            levelText.text = selectedTalent.level.ToString("n0");
            upgradeBtnText.text = "Upgrade Talent";
            // Permanent talents have no scaling next effect, so level 0 reads "Unlocked" and any
            // higher level reads "N/A".
            if (selectedData.permanent)
            {
                if (talent.level == 0)
                {
                    talentNextEffectText.text = "Unlocked";
                }
                else
                {
                    talentNextEffectText.text = "N/A";
                }                
            }
            else
            {
                talentNextEffectText.text = talent.GetBonusDisplayString(GM, selectedData, GM.heroManager.selectedHero, true);
            }
            int levelUpCost = DetermineLevelUpCost(selectedTalent, selectedData);

            // The button starts disabled and is enabled only in the affordable, not-maxed branch;
            // when maxed, DetermineLevelUpCost returns -1 and "---" is shown instead of a number.
            upgradeTalentButton.interactable = false;
            if (maxedOut)
            {
                tooltipPopup.tooltips[upgradeTalentButton.name] = "That talent is maxed out! No more upgrades for you!";
                upgradeCostText.text = "---";
            }
            else if (levelUpCost > GM.heroManager.selectedHero.talentPointsEarned - GM.heroManager.selectedHero.talentPointsUsed)
            {
                tooltipPopup.tooltips[upgradeTalentButton.name] = "You cannot afford that upgrade ya dunce!";
                upgradeCostText.text = levelUpCost.ToString("n0");
            }
            else
            {
                upgradeTalentButton.interactable = true;
                tooltipPopup.tooltips[upgradeTalentButton.name] = "";
                upgradeCostText.text = levelUpCost.ToString("n0");
            }
        }
    }

    /// <summary>
    /// Creates the floating effect text under the given parent. Because SetParent is called with
    /// worldPositionStays false, the (0,0,1) position ends up as the local offset from the parent.
    /// </summary>
    public GameObject GenerateEffectPrefab(Transform parent)
    {
        Vector3 pos = new Vector3(0, 0, 1);
        GameObject newDataSlotPrefab = Instantiate(plusOnePrefab, pos, Quaternion.identity);

        newDataSlotPrefab.transform.SetParent(parent, false);

        return (newDataSlotPrefab);

    }

    /// <summary>
    /// Hides both panels, clears the highlighted slot's frame and the selection pair, and blanks
    /// the upgrade tooltip so stale cost messages don't linger.
    /// </summary>
    public void UnselectTalent()
    {
        CustomFunctions.HideObject(previewEffectPanel, 0.5f);
        CustomFunctions.HideObject(upgradePanel, 0.5f);
        if (selectedTalent != null)
        {
            talentSlots[selectedTalent.id].selected = false;
            talentSlots[selectedTalent.id].SetFrame();
        }
        selectedTalent = null;
        selectedData = null;
        tooltipPopup.tooltips[upgradeTalentButton.name] = "";
    }

    public void UpgradeSelectedTalent()
    {
        // For a locked talent this is the unlock cost, so the same path both unlocks (level -1 to
        // 0) and levels up.
        int requiredPointsToLevelUp = DetermineLevelUpCost(selectedTalent, selectedData);
        
        if (requiredPointsToLevelUp <= GM.heroManager.selectedHero.talentPointsEarned - GM.heroManager.selectedHero.talentPointsUsed)
        {
            GM.heroManager.selectedHero.LevelUpTalent(selectedTalent, requiredPointsToLevelUp, GM);
            // Redraws the panels right away so level, cost and button state reflect the new level
            // before the max-level checks below.
            DisplaySelectedTalent(selectedTalent, selectedData);
            // Class, stance and combat-helper rewards are granted only at the moment a permanent
            // talent reaches exactly its max level.
            if (selectedData.permanent && selectedTalent.level == selectedData.maxLevel)
            {
                bool refreshCombatHelpers = false;
                // Ids not listed here, and the listed custom cases, grant nothing extra from this
                // method.
                switch (selectedTalent.id)
                {
                    case 19: GM.heroManager.selectedHero.UnlockClass(6);
                        refreshCombatHelpers = true;
                        break;  // Unlock Expert                    
                    case 20 : GM.heroManager.selectedHero.UnlockClass(5);
                        break;  // Unlock Grappler
                    case 24: GM.heroManager.selectedHero.UnlockClass(11);
                        refreshCombatHelpers = true;
                        break;  // Illuminator
                    case 25: GM.heroManager.selectedHero.UnlockClass(12); 
                        refreshCombatHelpers = true;
                        break;  // Master Scout
                    case 29: GM.heroManager.selectedHero.UnlockClass(9);
                        break;  // Vigilante
                    case 30: GM.heroManager.selectedHero.UnlockClass(10);
                        refreshCombatHelpers = true;
                        break;  // Commando
                    case 34: GM.heroManager.selectedHero.UnlockClass(7);
                        break;  // Wizard
                    case 35: GM.heroManager.selectedHero.UnlockClass(8);
                        break;  // Sage
                    case 72: GM.heroManager.selectedHero.GetStance(5).Unlock();
                        break;  // Ferocious Lunge
                    case 73: GM.heroManager.selectedHero.GetStance(4).Unlock();
                        break;  // Enraged Dervish
                    case 74: GM.heroManager.selectedHero.GetStance(6).Unlock();
                        break;  // Crippling Feint
                    case 75: GM.heroManager.selectedHero.GetStance(7).Unlock();
                        break;  // Salving Chant

                    // Custom talents
                    case 21: break; // Flash of Light
                    case 22: break; // Ouroboros
                    case 23: break; // Draining Weapon
                    case 31: break; // Preparedness
                    case 32: break; // Self-Study
                    case 33: break; // Socratic Method
                }

                // The first qualifying talent unlocks the combat-helpers feature; each later one
                // raises its level by one, stopping once the level reaches 4. Either change
                // repopulates the explore UI.
                if (refreshCombatHelpers)
                {
                    GameFeature ch = GM.player.GetFeature(Feature.combatHelpers);
                    if (ch.unlocked == false)
                    {
                        ch.Unlock(GM, false);
                        GM.exploreUI.PopulateCombatHelpers();
                    }
                    else if (ch.level < 4)
                    {
                        ch.level++;
                        GM.exploreUI.PopulateCombatHelpers();
                    }
                }
            }
            // The floating message is parented to the slot that was upgraded, and the Fade call
            // takes over its timing.
            GameObject effectMessage = GenerateEffectPrefab(selectedTalentSlot.transform);
            effectMessage.GetComponent<Fade>().StartFade(GM, true, "none", 0.1f, 1.5f);
            // Level 0 after an upgrade means this upgrade was an unlock, so the prefab's own text
            // is replaced; otherwise it keeps the prefab's default text.
            if (selectedTalent.level == 0)
            {
                effectMessage.GetComponentInChildren<TextMeshProUGUI>().text = "<size=16>unlocked!</size>";                
            }
            // CheckUnlocks also performs the unlocks, so the unlock text is added only when at
            // least one talent actually changed state.
            if (CheckUnlocks())
            {
                TextMeshProUGUI text = effectMessage.GetComponentInChildren<TextMeshProUGUI>();
                text.text += "\n<size=16>unlocked\nnew\ntalents!</size>";
            }
            // Passing false keeps the current selection highlighted while the slots pick up the
            // new levels and unlock states.
            DisplayTalentGrid(false);
        }
    }

    /// <summary>
    /// Unlocks each of the hero's talents whose requirements are now satisfied and reports whether
    /// any changed. A talent unlocks when every nonzero id in its requiredForUnlock has level 1 or
    /// more and at least one id in its unlockedBy has level above 0. Talents already unlocked are
    /// left alone and don't count toward the result.
    /// </summary>
    public bool CheckUnlocks()
    {
        bool newTalentUnlocked = false;
        // Ids are gathered up front, so the checks below run against a fixed list rather than the
        // hero's talent collection itself.
        List<int> ownedTalents = new List<int>();
        foreach (Talent ownedTalent in GM.heroManager.selectedHero.talents)
        {
            ownedTalents.Add(ownedTalent.id);
        }

        foreach (int talentID in ownedTalents)
        {
            TalentData t = TalentDatabase.GetTalentData(talentID);
            bool requirementsMet = true;
            // Talents with no database entry are skipped entirely.
            if (t != null)
            {                
                foreach (int reqID in t.requiredForUnlock)
                {
                    // Zero entries in requiredForUnlock are ignored, so an all-zero list counts as
                    // no requirements.
                    if (reqID != 0)
                    {
                        if (GM.heroManager.selectedHero.GetTalent(reqID).level < 1)
                        {
                            requirementsMet = false;
                        }
                    }
                }

                if (requirementsMet) // then you can unlock the new talent if it requires at least one of its kind
                {
                    foreach (int newTalentID in t.unlockedBy)
                    {
                        // Example: unlockedBy {0} is skipped, so that talent never unlocks here;
                        // unlockedBy {0, 3} unlocks it if talent 0 or talent 3 has a level above
                        // 0.
                        if (newTalentID != 0 || t.unlockedBy.Length > 1) // talent 0 unlocks 4-6; a lone 0 is TalentData's default
                        {
                            if (GM.heroManager.selectedHero.GetTalent(newTalentID).level > 0)
                            {
                                Talent theTalent = GM.heroManager.selectedHero.GetTalent(t.id);
                                if (theTalent.unlocked == false)
                                {
                                    theTalent.Unlock();
                                    newTalentUnlocked = true;
                                }
                                // new talent is unlocked
                            }
                        }
                    }
                }
            }
            
            
        }
        return newTalentUnlocked;
    }

    /// <summary>
    /// visibleAmount is an int assigned to a 0–1 alpha, so 0 makes the image fully transparent and
    /// 1 (or more) fully opaque, with nothing in between.
    /// </summary>
    public void ChangeTransparency(Image image, int visibleAmount)
    {
        Color c = image.color;
        c.a = visibleAmount;
        image.color = c;
    }

    /// <summary>
    /// After the hero resets, a fresh redraw clears the selection and hides the panels, since the
    /// old selection's level and cost no longer hold.
    /// </summary>
    public void ResetTalentPoints()
    {
        GM.heroManager.selectedHero.ResetAllTalents();
        DisplayTalentGrid(true);
    }

    /// <summary>
    /// Sets the four family cost multipliers and their tooltips from the families of the hero's
    /// current class. The first matching branch wins, so the order matters: a class with Brawler
    /// and Rogue matches the first branch and gets the pure Brawler table. If no branch matches,
    /// the multipliers keep their previous values.
    /// </summary>
    public void SetFamilyTooltips()
    {
        //check class family
        bool isMagus = false;
        bool isBrawler = false;
        bool isRogue = false;
        bool isEngineer = false;

        // These texts are shared by all four family icons; the number in each name is the
        // surcharge percent it describes.
        string brawler0 = "'s class is a purely aligned with this class family. Talent costs in this section are normal";
        string brawler25 = "'s class is partially aligned with this class family. Talent costs in this section are 25% higher";
        string brawler50 = "'s class is adjacent to this class family. Talent costs in this section are 50% higher";
        string brawler75 = "'s class is partially opposed with this class family. Talent costs in this section are 75% higher";
        string brawler100 = "'s class is purely opposed to this class family. Talent costs in this section are doubled";

        // The m values are the surcharge factors paired with the texts above: m25 = 1.25 means 25%
        // more.
        float m0 = 1f;
        float m25 = 1.25f;
        float m50 = 1.5f;
        float m75 = 1.75f;
        float m100 = 2f;


        // The lookup goes by the current class id, so changing class changes costs the next time
        // this runs.
        foreach (ClassFamily f  in ClassDatabase.GetClass(GM.heroManager.selectedHero.currentClass.id).family)
        {
            if (f == ClassFamily.Brawler)
            {
                isBrawler = true;
                continue;
            }
            if (f == ClassFamily.Engineer)
            {
                isEngineer = true;
                continue;
            }
            if (f == ClassFamily.Magus)
            {
                isMagus = true;
                continue;
            }
            if (f == ClassFamily.Rogue)
            {
                isRogue = true;
                continue;
            }
        }

        if (isBrawler && !isMagus && !isEngineer)
        {
            tooltipPopup.tooltips[brawlerFamily.name] = GM.heroManager.selectedHero.name + brawler0;
            tooltipPopup.tooltips[engineerFamily.name] = GM.heroManager.selectedHero.name + brawler50;
            tooltipPopup.tooltips[magusFamily.name] = GM.heroManager.selectedHero.name + brawler50;
            tooltipPopup.tooltips[rogueFamily.name] = GM.heroManager.selectedHero.name + brawler100;

            brawlerCostMult = m0;
            magusCostMult = m50;
            rogueCostMult = m100;
            engineerCostMult = m50;
        }
        else if (isBrawler && isMagus)
        {
            tooltipPopup.tooltips[brawlerFamily.name] = GM.heroManager.selectedHero.name +brawler25;
            tooltipPopup.tooltips[engineerFamily.name] = GM.heroManager.selectedHero.name +brawler75;
            tooltipPopup.tooltips[magusFamily.name] = GM.heroManager.selectedHero.name + brawler25;
            tooltipPopup.tooltips[rogueFamily.name] = GM.heroManager.selectedHero.name +brawler75;

            brawlerCostMult = m25;
            magusCostMult = m25;
            rogueCostMult = m75;
            engineerCostMult = m75;
        }
        else if (isBrawler && isEngineer)
        {
            tooltipPopup.tooltips[brawlerFamily.name] = GM.heroManager.selectedHero.name +brawler25;
            tooltipPopup.tooltips[engineerFamily.name] = GM.heroManager.selectedHero.name +brawler25;
            tooltipPopup.tooltips[magusFamily.name] = GM.heroManager.selectedHero.name +brawler75;
            tooltipPopup.tooltips[rogueFamily.name] = GM.heroManager.selectedHero.name +brawler75;

            brawlerCostMult = m25;
            magusCostMult = m75;
            rogueCostMult = m75;
            engineerCostMult = m25;
        }
        else if (isMagus && !isRogue && !isBrawler)
        {
            tooltipPopup.tooltips[brawlerFamily.name] = GM.heroManager.selectedHero.name +brawler50;
            tooltipPopup.tooltips[engineerFamily.name] = GM.heroManager.selectedHero.name +brawler100;
            tooltipPopup.tooltips[magusFamily.name] = GM.heroManager.selectedHero.name +brawler0;
            tooltipPopup.tooltips[rogueFamily.name] = GM.heroManager.selectedHero.name +brawler50;

            brawlerCostMult = m50;
            magusCostMult = m0;
            rogueCostMult = m50;
            engineerCostMult = m100;
        }
        else if (isMagus && isRogue)
        {
            tooltipPopup.tooltips[brawlerFamily.name] = GM.heroManager.selectedHero.name +brawler75;
            tooltipPopup.tooltips[engineerFamily.name] = GM.heroManager.selectedHero.name +brawler75;
            tooltipPopup.tooltips[magusFamily.name] = GM.heroManager.selectedHero.name +brawler25;
            tooltipPopup.tooltips[rogueFamily.name] = GM.heroManager.selectedHero.name +brawler25;

            brawlerCostMult = m75;
            magusCostMult = m25;
            rogueCostMult = m25;
            engineerCostMult = m75;
        }
        else if (isRogue && !isMagus && !isEngineer)
        {
            tooltipPopup.tooltips[brawlerFamily.name] = GM.heroManager.selectedHero.name +brawler100;
            tooltipPopup.tooltips[engineerFamily.name] = GM.heroManager.selectedHero.name +brawler50;
            tooltipPopup.tooltips[magusFamily.name] = GM.heroManager.selectedHero.name +brawler50;
            tooltipPopup.tooltips[rogueFamily.name] = GM.heroManager.selectedHero.name +brawler0;

            brawlerCostMult = m100;
            magusCostMult = m50;
            rogueCostMult = m0;
            engineerCostMult = m50;
        }
        else if (isRogue && isEngineer)
        {
            tooltipPopup.tooltips[brawlerFamily.name] = GM.heroManager.selectedHero.name +brawler75;
            tooltipPopup.tooltips[engineerFamily.name] = GM.heroManager.selectedHero.name +brawler25;
            tooltipPopup.tooltips[magusFamily.name] = GM.heroManager.selectedHero.name +brawler75;
            tooltipPopup.tooltips[rogueFamily.name] = GM.heroManager.selectedHero.name +brawler25;

            brawlerCostMult = m75;
            magusCostMult = m75;
            rogueCostMult = m25;
            engineerCostMult = m25;
        }
        else if (isEngineer && !isRogue && !isBrawler)
        {
            tooltipPopup.tooltips[brawlerFamily.name] = GM.heroManager.selectedHero.name +brawler50;
            tooltipPopup.tooltips[engineerFamily.name] = GM.heroManager.selectedHero.name +brawler0;
            tooltipPopup.tooltips[magusFamily.name] = GM.heroManager.selectedHero.name +brawler100;
            tooltipPopup.tooltips[rogueFamily.name] = GM.heroManager.selectedHero.name +brawler50;

            brawlerCostMult = m50;
            magusCostMult = m100;
            rogueCostMult = m50;
            engineerCostMult = m0;
        }
    }

    /// <summary>
    /// Returns the points needed for the next step of a talent: -1 when maxed, the plain unlockCost
    /// when locked, and otherwise perLevelCost × (level + 1) scaled by family multipliers and
    /// rounded up. Example: perLevelCost 3 at level 2 gives 9; for a single Brawler talent at 1.25
    /// that is 11.25, rounded to 12. Reads selectedData, so a selection must exist.
    /// </summary>
    public int DetermineLevelUpCost(Talent talent, TalentData data)
    {
        if (talent.level >= data.maxLevel)
        {
            // Callers get -1 here, and DisplaySelectedTalent checks maxedOut before comparing the
            // cost, so the -1 is never shown as a price.
            return -1;   // LEVEL IS ALREADY MAXED    
        }
        if (talent.level == -1)  // if talent is locked
        {
            return data.unlockCost; // don't include class mods in initial unlock
        }

        // normal level up tax     
        int requiredPointsToLevelUp = (data.perLevelCost * (talent.level + 1));

        // Which branch is taken depends on the family count of selectedData; the multipliers
        // themselves come from data. Permanent talents get no single-family surcharge.
        if (selectedData.classFamily.Length == 1)
        {
            if (data.permanent == false)
            {
                if (data.classFamily[0] == ClassFamily.Brawler)
                {
                    requiredPointsToLevelUp = Mathf.CeilToInt(requiredPointsToLevelUp * brawlerCostMult);

                }
                else if (data.classFamily[0] == ClassFamily.Engineer)
                {
                    requiredPointsToLevelUp = Mathf.CeilToInt(requiredPointsToLevelUp * engineerCostMult);
                }
                else if (data.classFamily[0] == ClassFamily.Magus)
                {
                    requiredPointsToLevelUp = Mathf.CeilToInt(requiredPointsToLevelUp * magusCostMult);
                }
                else if (data.classFamily[0] == ClassFamily.Rogue)
                {
                    requiredPointsToLevelUp = Mathf.CeilToInt(requiredPointsToLevelUp * rogueCostMult);
                }
            }
        }
        else
        {
            // Talents with several families add half of each family's surcharge. Example: Brawler
            // 1.25 and Rogue 1.75 give 1 + 0.125 + 0.375 = 1.5, so a base of 10 costs 15.
            // Permanent talents and talents with no family stay at 1.
            float multiplier = 1;
            foreach (ClassFamily family in data.classFamily)
            {
                if (data.permanent == false)
                {
                    if (family == ClassFamily.Brawler)
                    {
                        multiplier = multiplier + (brawlerCostMult - 1) * 0.5f;
                    }
                    else if (family == ClassFamily.Engineer)
                    {
                        multiplier = multiplier + (engineerCostMult - 1) * 0.5f;
                    }
                    else if (family == ClassFamily.Magus)
                    {
                        multiplier = multiplier + (magusCostMult - 1) * 0.5f;
                    }
                    else if (family == ClassFamily.Rogue)
                    {
                        multiplier = multiplier + (rogueCostMult - 1) * 0.5f;
                    }
                }
            }
            // CeilToInt means any fractional cost rounds up to the next whole point.
            requiredPointsToLevelUp = Mathf.CeilToInt(requiredPointsToLevelUp * multiplier);
        }
        return requiredPointsToLevelUp;
    }

}
