/*
 * Drives a hero's skill screen. It lists the hero's owned skills above tier 1 in the
 * available-slot grid and fills a details panel for the chosen skill. It also manages the equipped
 * slots, keeping their cast percentages near a total of one, and saves or restores numbered
 * loadouts. Start must run first, because every later method walks the slot arrays it caches. The
 * shared state is selectedSkill, selectedLoadout and maxEquippedSkills, which is re-read from the
 * skills feature level. Changes to equipped skills go through UpdateEquippedSkills, which
 * reassigns holders and then rebalances percentages, while loadout changes end in
 * SlotButtonPressed to redraw the loadout box.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SkillManager : MonoBehaviour
{
    [Header("Outside Scripts")]
    public GameManager GM;
    public SkillDatabase skillDatabase;
    /// <summary>
    /// UpdateSkillsPanel clears slots by index up to this count, so skillSlots needs at least this
    /// many entries or the clearing loop indexes past the array.
    /// </summary>
    readonly int totalSkillSlots = 36;
    /// <summary>
    /// LoadSkillDetails and UpdateEquippedSkills overwrite this with the skills feature level, so
    /// the inspector value only holds until one of them runs.
    /// </summary>
    public int maxEquippedSkills = 2;

    [Header("Skill Panels and Containers")]
    public GameObject selectedSkillPanel;
    public GameObject loadoutPanel;
    public Transform AvailableSkillSlotsBox;
    public Transform EquippedSkillSlotsBox;

    public Skill selectedSkill; //the skill we click on when we look at our skills
    public SkillData selectedSkillData; //the data associated with the selected skill

    /// <summary>
    /// Holds the available-slot grid in child order, so index 0 is the first slot filled by
    /// UpdateSkillsPanel.
    /// </summary>
    SkillSlot[] skillSlots;
    public EquippedSkillSlot[] equippedSkillSlots;

    [Header("Skill Details Panel Stuff")]
    public Image skillDetailsClassIcon;
    public Image skillDetailsSkillIcon;
    public TextMeshProUGUI skillDetailsLevelText;
    public TextMeshProUGUI skillDetailsCostText;
    public TextMeshProUGUI skillDetailsNameText;
    public TextMeshProUGUI skillDetailsDescText;
    public TextMeshProUGUI skillDetailsPowerText;
    public TextMeshProUGUI skillDetailsCooldownText;
    public TextMeshProUGUI skillDetailsDelayText;
    public TextMeshProUGUI skillDetailsRecoveryText;
    public TextMeshProUGUI skillDetailsClassLabel1;
    public TextMeshProUGUI skillDetailsClassLabel2;
    public Slider skillDetailsExpBar;

    public Image defaultSkillNote;
    public Image equippedSkillNote;

    [Header("Loadout Stuff")]
    public SkillLoudoutMode loadoutMode;
    public int selectedLoadout;
    public TextMeshProUGUI instructionText;
    public Button[] loadoutSlotButtons;
    public Transform skillLoadoutBox;
    public GameObject[] skillLoadoutEntry;
    public Button saveLoadoutButton;
    public Button loadLoadoutButton;
    public Sprite emptySlotImage;

    void Start()
    {
        // GetComponentsInChildren without includeInactive skips inactive objects, so only slots
        // active when Start runs are ever managed.
        skillSlots = AvailableSkillSlotsBox.GetComponentsInChildren<SkillSlot>();
        equippedSkillSlots = EquippedSkillSlotsBox.GetComponentsInChildren<EquippedSkillSlot>();
        // This call walks equippedSkillSlots, so it has to come after the array is filled above.
        CloseSkillDetails();
        HideLoadoutPanel();

        foreach(EquippedSkillSlot ess in equippedSkillSlots)
        {
            ess.HideEquipButton();
        }
    }

    /// <summary>
    /// adjustedSkill is a skill id that keeps its own percentage while every other unlocked skill
    /// shifts; callers in this class pass 9.
    /// </summary>
    public void BalanceCastPercentages(int adjustedSkill)
    {
        //balance the percentages
        float totalPercent = 0f;
        // Only holders whose skill has an id above 0 count toward the total and the equipped
        // count.
        int equippedSkills = 0;
        // Counts unlocked skills other than adjustedSkill, which share the excess or shortfall
        // evenly.
        int adjustableSkills = 0;

        foreach (EquippedSkillHolder holder in GM.heroManager.selectedHero.combatSkills)
        {
            if(holder.skill != null && holder.skill.id > 0)
            {
                totalPercent += holder.castPercentage;
                equippedSkills++;
                if (!holder.locked && holder.skill.id != adjustedSkill)
                {
                    adjustableSkills++;
                }
            }
        }

        // This branch tests only for a non-null skill, so any holder with a skill object, whatever
        // its id, gets 1 and all empty holders get 0.
        if(equippedSkills == 1) //if we only have 1 skill set the percent to 100%
        {
            foreach (EquippedSkillHolder holder in GM.heroManager.selectedHero.combatSkills)
            {
                if(holder.skill != null)
                {
                    holder.castPercentage = 1f;
                }
                else
                {
                    holder.castPercentage = 0f;
                }
            }
        }
        else if (totalPercent > 1)
        {
            // Example: three unlocked skills at 0.5, 0.4 and 0.3 with adjustedSkill being the 0.5
            // one gives a total of 1.2 and 2 adjustable skills, so 0.1 comes off each other skill,
            // leaving 0.5, 0.3 and 0.2.
            float amountToAdjust = (totalPercent - 1) / adjustableSkills;

            //adjust everything
            foreach(EquippedSkillHolder holder in GM.heroManager.selectedHero.combatSkills)
            {
                if (holder.skill != null && !holder.locked)
                {
                    if(holder.skill.id != adjustedSkill)
                    {
                        holder.castPercentage -= amountToAdjust;
                    }

                    // The clamp also covers the adjustedSkill holder, keeping every unlocked
                    // percentage within 0.01 to 0.99, so after clamping the sum can differ from 1.
                    if (holder.castPercentage > .99f)
                    {
                        holder.castPercentage = .99f;
                    }
                    else if (holder.castPercentage < .01f)
                    {
                        holder.castPercentage = .01f;
                    }
                }
            }
        }
        else
        {
            // Mirror of the branch above: a total below 1 has the shortfall added evenly to the
            // adjustable skills.
            float amountToAdjust = (1f - totalPercent) / adjustableSkills;

            //adjust everything
            foreach (EquippedSkillHolder holder in GM.heroManager.selectedHero.combatSkills)
            {
                if (holder.skill != null && !holder.locked)
                {
                    if (holder.skill.id != adjustedSkill)
                    {
                        holder.castPercentage += amountToAdjust;
                    }

                    if (holder.castPercentage > .99f)
                    {
                        holder.castPercentage = .99f;
                    }
                    else if (holder.castPercentage < .01f)
                    {
                        holder.castPercentage = .01f;
                    }
                }
            }
        }

        // Only slots below the skills feature level are unlocked and visible, so only their
        // sliders are refreshed.
        foreach (EquippedSkillSlot ess in equippedSkillSlots) //update the sliders
        {
            if (ess.slot < GM.player.GetFeature(Feature.skills).level)
            {
                ess.UpdateSliderNoNotify();
            }
        }
    }

    /// <summary>
    /// slot is the equipped slot that was just locked, and it stays locked if the limit is
    /// exceeded.
    /// </summary>
    public void CheckLockStatus(int slot)
    {
        //check for locks, as long as everything is accurate, every skill should have either 0 or 1 locks
        int lockedSlots = 0;
        bool tooManyLocks = false;
        foreach (EquippedSkillSlot vss in equippedSkillSlots)
        {
            if (vss.skillHolder.skill != null)
            {
                if (vss.locked)
                {
                    lockedSlots++;
                }

                // The allowed number of locks is the skills feature level minus 2; at level 4 two
                // locks pass and a third trips the flag, while at level 2 any single lock trips it
                // and only the just-locked slot is kept.
                if (lockedSlots > GM.player.GetFeature(Feature.skills).level - 2)
                {
                    tooManyLocks = true;
                }
            }
        }

        //if we have too many locks, unlock everything except what you just locked
        if (tooManyLocks)
        {
            foreach (EquippedSkillSlot ess in equippedSkillSlots)
            {
                if (ess.skillHolder.locked && ess.slot != slot)
                {
                    ess.skillHolder.locked = false;
                    ess.ShowLockedOrUnlockedImage();
                }
            }
        }
    }

    /// <summary>
    /// Hides the details panel over half a second and returns every equipped slot to showing its
    /// unequip button, undoing the button state set by LoadSkillDetails.
    /// </summary>
    public void CloseSkillDetails()
    {
        //close the skill panel
        CustomFunctions.HideObject(selectedSkillPanel, .5f);

        foreach (EquippedSkillSlot v in equippedSkillSlots) //hide equip and unequip buttons
        {
            v.HideEquipButton();
            v.ShowUnequipButton();
        }
    }

    /// <summary>
    /// Both panels fade out while the save and load buttons hide at once, so they stay hidden until
    /// a loadout slot is picked again.
    /// </summary>
    public void HideLoadoutPanel()
    {
        CustomFunctions.HideObject(loadoutPanel, .5f);
        CustomFunctions.HideObject(skillLoadoutBox.gameObject, .5f);

        CustomFunctions.HideObject(saveLoadoutButton.gameObject, 0f);
        CustomFunctions.HideObject(loadLoadoutButton.gameObject, 0f);
    }

    public void LoadDefaultSkillDetails()
    {
        // Holder 0 is the default-skill position, which loadout restores never reassign.
        selectedSkill = GM.heroManager.selectedHero.GetEquippedSkillHolder(0).skill;
        LoadSkillDetails();
    }

    /// <summary>
    /// selectedSkill must be set before this is called; the panel, labels and equip buttons are all
    /// derived from it and its database entry.
    /// </summary>
    public void LoadSkillDetails()
    {
        CustomFunctions.ShowObject(selectedSkillPanel, .5f);

        selectedSkillData = skillDatabase.GetSkillData(selectedSkill.id);
        skillDetailsSkillIcon.sprite = selectedSkillData.icon;
        // Class icons are loaded by Resources path from the class id, so a sprite must exist under
        // Icons/Classes named by that id.
        skillDetailsClassIcon.sprite = Resources.Load<Sprite>("Icons/Classes/" + selectedSkillData.classID);
        skillDetailsLevelText.text = selectedSkill.level.ToString();
        skillDetailsCostText.text = selectedSkill.GetCost(selectedSkillData, GM).ToString("n0");
        skillDetailsNameText.text = selectedSkillData.skillName;
        skillDetailsDescText.text = selectedSkillData.description;
        skillDetailsPowerText.text = selectedSkill.GetPowerMult(selectedSkillData).ToString("n2") + "x";
        skillDetailsCooldownText.text = selectedSkill.SetCooldown(selectedSkillData, GM, true).ToString("n1") + "s";
        skillDetailsDelayText.text = selectedSkill.GetWindupDelay(selectedSkillData, GM).ToString("n1") + "s";
        skillDetailsRecoveryText.text = selectedSkill.GetAfterSkillDelay(selectedSkillData, GM).ToString("n2") + "x";
        CustomFunctions.SetExpBar(skillDetailsExpBar, selectedSkill.expForLastLevel, selectedSkill.expForNextLevel, selectedSkill.exp, true, false);

        bool equipped = false;
        // Tier 1 marks the default skill: it shows the default note, never the equipped note, and
        // leaves equipped false.
        if (selectedSkillData.tier == 1)
        {
            CustomFunctions.ShowObject(defaultSkillNote.gameObject, 0f);
            CustomFunctions.HideObject(equippedSkillNote.gameObject, 0f);
            skillDetailsClassLabel1.text = "Default";
        }
        else
        {
            skillDetailsClassLabel1.text = "Tier " + selectedSkillData.tier;
            CustomFunctions.HideObject(defaultSkillNote.gameObject, 0f);

            if (GM.heroManager.selectedHero.IsSkillEquipped(selectedSkill.id))
            {
                CustomFunctions.ShowObject(equippedSkillNote.gameObject, 0f);
                equipped = true;
            }
            else
            {
                CustomFunctions.HideObject(equippedSkillNote.gameObject, 0f);
            }
        }

        skillDetailsClassLabel2.text = ClassDatabase.GetClass(selectedSkillData.classID).className + "\nSkill";

        //configure equip button context
        maxEquippedSkills = GM.player.GetFeature(Feature.skills).level;
        foreach (EquippedSkillSlot vss in equippedSkillSlots) //hide equip and unequip buttons
        {
            if (vss.slot <= maxEquippedSkills - 1) //only show slots that are unlocked
            {
                vss.HideUnequipButton();

                if (selectedSkillData.tier == 1) //we're looking at the default skill, never show the equip button
                {
                    vss.HideEquipButton();
                }
                else if (equipped) //we are looking at a skill we've already equipped
                {
                    vss.HideEquipButton();
                }
                else //we are looking at one we don't have equipped
                {
                    vss.ShowEquipButton();
                }
            }
        }
    }

    /// <summary>
    /// Applies the loadout chosen by selectedLoadout to the hero's six equipped holders, then
    /// redraws the loadout box and the equipped slots.
    /// </summary>
    public void ReplaceSkillsWithLoadout()
    {
        SkillLoadout sl = GM.heroManager.selectedHero.GetSkillLoadout(selectedLoadout);

        //update all of the skill positions/percentages for a given loadout
        for (int i = 0; i < 6; i++)
        {
            EquippedSkillHolder holder = GM.heroManager.selectedHero.GetEquippedSkillHolder(i);

            // Position 0 keeps its current skill and only takes the saved percentage, so the
            // default skill cannot be swapped by a loadout.
            if (i == 0)
            {
                holder.castPercentage = sl.castPercentage[i];
            }
            else if(sl.skillID[i] > 0)
            {
                Skill s = GM.heroManager.selectedHero.GetSkill(sl.skillID[i]);
                holder.skill = s;
                holder.castPercentage = sl.castPercentage[i];
            }
            else
            {
                holder.ClearSkill();
            }
        }

        SlotButtonPressed(selectedLoadout);
        // This reassigns the slots and rebalances, so percentages restored above can shift if they
        // did not sum to 1.
        UpdateEquippedSkills();
    }

    public void SaveCurrentSkillsToLoadout()
    {
        SkillLoadout sl = GM.heroManager.selectedHero.GetSkillLoadout(selectedLoadout);

        //update all of the skill positions/percentages for a given loadout
        for(int i=0; i<6; i++)
        {
            EquippedSkillHolder holder = GM.heroManager.selectedHero.GetEquippedSkillHolder(i);
            // Empty holders are stored as id 0, the same marker ReplaceSkillsWithLoadout reads
            // back as empty.
            sl.skillID[i] = holder.skill == null ? 0 : holder.skill.id;
            sl.castPercentage[i] = holder.castPercentage;
        }

        SlotButtonPressed(selectedLoadout);
    }

    //showloadoutpanel
    public void ShowLoadoutPanel()
    {
        CustomFunctions.ShowObject(loadoutPanel, .5f);
        CustomFunctions.ShowObject(instructionText.gameObject, 0f);

        // Opening the panel resets the mode, and the save and load buttons stay hidden until a
        // slot is chosen.
        loadoutMode = SkillLoudoutMode.none;
        // Buttons are numbered from 1, so with two loadout slots available only the first two
        // buttons are shown.
        int i = 1;
        int numberOfSlots = GM.player.GetNumberOfLoadoutSlots();
        foreach(Button slot in loadoutSlotButtons) //show available loadout slots
        {
            if (numberOfSlots >= i)
            {
                CustomFunctions.ShowObject(slot.gameObject, 0f);
            }
            else
            {
                CustomFunctions.HideObject(slot.gameObject, 0f);
            }

            i++;
        }

        //hide save and load buttons
        CustomFunctions.HideObject(saveLoadoutButton.gameObject, 0f);
        CustomFunctions.HideObject(loadLoadoutButton.gameObject, 0f);
    }

    /// <summary>
    /// whichSlot uses the same 1-based numbering as the buttons; the matching button turns green
    /// and all others gray.
    /// </summary>
    public void SlotButtonPressed(int whichSlot)
    {
        CustomFunctions.ShowObject(skillLoadoutBox.gameObject, .5f);
        selectedLoadout = whichSlot;
        int i = 1;
        foreach(Button slot in loadoutSlotButtons)
        {
            if (whichSlot == i)
            {
                CustomFunctions.SetButtonColor(slot, Color.green);
            }
            else
            {
                CustomFunctions.SetButtonColor(slot, Color.gray);
            }
            i++;
        }

        //show skills to whatever slot we choose

        //get skills from character loadout
        SkillLoadout sl = GM.heroManager.selectedHero.GetSkillLoadout(selectedLoadout);

        //get positions in loadout
        //update loadout box


        for (int i2 = 0; i2 < 6; i2++)
        {
            // Position 0 has no entry in the box, so entries are offset by one:
            // skillLoadoutEntry[0] shows position 1, and five entries are needed.
            if (i2 != 0)
            {
                Image icon = skillLoadoutEntry[i2 - 1].GetComponentInChildren<Image>();
                TextMeshProUGUI castText = skillLoadoutEntry[i2 - 1].GetComponentInChildren<TextMeshProUGUI>();

                if (sl.skillID[i2] > 0)
                {
                    // P0 writes the fraction as a whole-number percentage, so 0.25 shows as 25
                    // percent.
                    castText.text = sl.castPercentage[i2].ToString("P0");
                    SkillData sd = GM.skillDB.GetSkillData(sl.skillID[i2]);
                    Skill s = GM.heroManager.selectedHero.GetSkill(sl.skillID[i2]);
                    icon.sprite = sd.icon;
                    // Tooltips are keyed by the icon object's name, so each entry's icon needs a
                    // distinct name or the entries overwrite one another.
                    GM.tooltipPopup.tooltips[icon.name] = s.GenerateTooltip(sd, GM); ;
                }
                else
                {
                    castText.text = "";
                    icon.sprite = emptySlotImage;
                    // Empty positions get the placeholder sprite and a fixed tooltip, so a slot's
                    // old tooltip does not linger.
                    GM.tooltipPopup.tooltips[icon.name] = "Empty - No Skill";
                }
            }
        }

        //save and load buttons are now available
        CustomFunctions.HideObject(instructionText.gameObject, 0f);
        CustomFunctions.ShowObject(saveLoadoutButton.gameObject, 0f);
        CustomFunctions.ShowObject(loadLoadoutButton.gameObject, 0f);
    }

    /// <summary>
    /// Clearing the holder before UpdateEquippedSkills means the slot is redrawn empty; percentages
    /// are then rebalanced and the details panel closed.
    /// </summary>
    public void UnequipSkill(int slot)
    {
        GM.heroManager.selectedHero.GetEquippedSkillHolder(slot).ClearSkill();
        UpdateEquippedSkills();
        BalanceCastPercentages(9);
        CloseSkillDetails();
    }

    public void UpdateEquippedSkills() //reload all skill data on active skills list
    {
        maxEquippedSkills = GM.player.GetFeature(Feature.skills).level;
        foreach(EquippedSkillSlot ess in equippedSkillSlots)
        {
            // At feature level 2 only slots 0 and 1 stay visible and get their holders assigned,
            // and the rest are hidden.
            if(ess.slot > maxEquippedSkills - 1)
            {
                CustomFunctions.HideObject(ess.gameObject, 0f);
            }
            else
            {
                CustomFunctions.ShowObject(ess.gameObject, 0f);
                EquippedSkillHolder em = GM.heroManager.selectedHero.GetEquippedSkillHolder(ess.slot);
                ess.AssignSkillHolder(em);
            }
        }

        BalanceCastPercentages(9);
    }

    public void UpdateSkillsPanel() //skills list that is still available to us
    {
        // Skills are packed from slot 0 in the order of the hero's skill list, so the grid shows
        // no gaps.
        int Index = 0;

        foreach (Skill skill in GM.heroManager.selectedHero.skills)
        {
            SkillData sd = skillDatabase.GetSkillData(skill.id);
            // Tier 1 default skills are left out of the grid, matching the equip rules in
            // LoadSkillDetails.
            if (sd.tier > 1)
            {
                skillSlots[Index].gameObject.SetActive(true);
                skillSlots[Index].AddSkill(skill, sd);
                Index++;
            }
        }

        // Slots past the last filled one are cleared and deactivated, so skills that are no longer
        // owned do not stay on screen.
        for(int i=Index; i<totalSkillSlots; i++)
        {
            skillSlots[i].ClearSkill();
            skillSlots[i].gameObject.SetActive(false);
        }
    }
}
