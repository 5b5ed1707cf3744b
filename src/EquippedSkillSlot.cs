/*
 * Shows one equipped-skill slot of the selected hero: its icon, level, tooltip, a cast-percentage
 * slider and a lock toggle for that percentage. The slot wraps an EquippedSkillHolder.
 * AssignSkillHolder either fills the slot through AddSkill or empties it. Slider changes are
 * written to the hero's holder for this slot index, and the skill manager then rebalances cast
 * percentages across slots. Slot 0 never shows equip or unequip buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class EquippedSkillSlot : MonoBehaviour
{
    public GameManager GM;
    public EquippedSkillHolder skillHolder = new EquippedSkillHolder();
    public ClassDatabase classDatabase;
    public int slot;

    public Image skillIcon;
    public Image SkillLevelBackground;
    public TextMeshProUGUI skillLevel;
    public Button skillDetailsButton;
    public Button unequipSkillButton;
    public Slider castPercentSlider;
    public TextMeshProUGUI castPercentText;
    public Button equipHereButton;
    public Image lockedImage;
    public Sprite emptySlotImage;
    public Sprite locked, unlocked;

    public void AddSkill(Skill skill)
    {
        skillHolder.LoadSkill(skill, 5.1f);

        SkillData skillData = GM.skillDB.GetSkillData(skillHolder.skill.id);

        skillIcon.sprite = skillData.icon;

        skillLevel.text = skillHolder.skill.level.ToString();

        skillDetailsButton.interactable = true;

        // Tooltips are keyed by the icon object's name, so slots whose icons share a name would
        // overwrite each other's text.
        GM.tooltipPopup.tooltips[skillIcon.name] = skillHolder.skill.GenerateTooltip(skillData, GM);

        castPercentSlider.gameObject.SetActive(true);

        CustomFunctions.ShowObject(SkillLevelBackground.gameObject, 0);

        //check that the cast percentage is active
        if (skillHolder.castPercentage <= 0)
        {
            skillHolder.castPercentage = 0.1f;
        }
        
        castPercentSlider.value = skillHolder.castPercentage;

        //balance the cast percentages of the equipped skills
        GM.skillManager.BalanceCastPercentages(skill.id);

        // Slot 0 keeps no unequip button, matching the show and hide helpers below that return
        // early for slot 0.
        if (slot > 0)
        {
            CustomFunctions.ShowObject(unequipSkillButton.gameObject, 0);
        }

        ShowLockedOrUnlockedImage();
    }

    public void AssignSkillHolder(EquippedSkillHolder holder)
    {
        skillHolder = holder;
        // A holder whose skill is null or has id 0 counts as empty.
        if (skillHolder.skill != null)
        {
            if (skillHolder.skill.id > 0)
            {
                AddSkill(skillHolder.skill); //fill the slot
            }
            else
            {
                EmptySlot();
            }
        }
        else
        {
            EmptySlot();
        }
    }

    public void ClickSkillButton()
    {
        GM.skillManager.selectedSkill = skillHolder.skill;
        GM.skillManager.LoadSkillDetails();        
    }

    public void EmptySlot()
    {
        skillIcon.sprite = emptySlotImage;
        skillDetailsButton.interactable = false;
        GM.tooltipPopup.tooltips[skillIcon.name] = "This slot is empty";

        CustomFunctions.HideObject(SkillLevelBackground.gameObject, 0);
        castPercentSlider.gameObject.SetActive(false);
        castPercentText.text = "";

        if (slot > 0)
        {
            CustomFunctions.HideObject(unequipSkillButton.gameObject, 0);
        }
    }

    public void EquipSelectedSkillToHere()
    {
        AddSkill(GM.skillManager.selectedSkill);
        GM.skillManager.BalanceCastPercentages(9);
        GM.skillManager.CloseSkillDetails();
    }

    public void HideEquipButton()
    {
        if (slot == 0) { return; }
        CustomFunctions.HideObject(equipHereButton.gameObject, 0);

    }
    public void HideUnequipButton()
    {
        if (slot == 0) { return; }
        CustomFunctions.HideObject(unequipSkillButton.gameObject, 0);
    }

    public void LockOrUnlockCastPercentage()
    {
        GM.skillManager.CheckLockStatus(slot); //lock it if its not locked
        skillHolder.locked = !skillHolder.locked;
        ShowLockedOrUnlockedImage();
    }

    public void ShowEquipButton()
    {
        if (slot == 0) { return; }
        CustomFunctions.ShowObject(equipHereButton.gameObject, 0);
        
    }

    public void ShowLockedOrUnlockedImage()
    {
        // The lock icon appears only once the skills feature is above level 2; until then it stays
        // hidden whatever the locked flag says.
        if(GM.player.GetFeature(Feature.skills).level <= 2)
        {
            lockedImage.gameObject.SetActive(false);
        }
        else
        {
            lockedImage.gameObject.SetActive(true);
            if (skillHolder.locked)
            {
                lockedImage.sprite = locked;
            }
            else
            {
                lockedImage.sprite = unlocked;
            }
        }
    }
    public void ShowUnequipButton()
    {
        if(slot == 0) { return; }
        CustomFunctions.ShowObject(unequipSkillButton.gameObject, 0);
    }

    public void UpdateCastPercentage()
    {
        //updates the skill holder with the new percentage
        EquippedSkillHolder hol = GM.heroManager.selectedHero.GetEquippedSkillHolder(slot);
        // Writes to the holder fetched from the selected hero by slot index rather than to the
        // skillHolder field. The P0 format shows the fraction as a whole percentage, so 0.25 shows
        // as 25%.
        hol.castPercentage = castPercentSlider.value;
        castPercentText.text = hol.castPercentage.ToString("P0");
        GM.skillManager.BalanceCastPercentages(hol.skill.id);
    }


    public void UpdateSliderNoNotify()
    {
        if (skillHolder.skill == null)
        {
            EmptySlot();
            return;
        }

        if(skillHolder.skill.id == 0)
        {
            EmptySlot();
            return;
        }

        // SetValueWithoutNotify moves the slider without raising its value-changed event, so
        // syncing from stored values runs no change handlers.
        castPercentSlider.SetValueWithoutNotify(skillHolder.castPercentage);
        castPercentText.text = skillHolder.castPercentage.ToString("P0");
    }

    public void UnequipSkill()
    {
        // Clears the hero's holder for this slot. The skill manager then refreshes the equipped
        // skills and closes the details view.
        GM.heroManager.selectedHero.GetEquippedSkillHolder(slot).ClearSkill();
        GM.skillManager.UpdateEquippedSkills();
        GM.skillManager.CloseSkillDetails();
    }

}
