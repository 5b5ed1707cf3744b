/*
 * Holds one skill in a clickable slot: AddSkill shows its icon and level and registers a tooltip
 * keyed by the slot's object name, ClearSkill disables the button, and a click hands the skill to
 * the skill manager to show its details.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

public class SkillSlot : MonoBehaviour
{
    public Skill skill;
    public Image skillIcon;
    public TextMeshProUGUI skillLevel;
    public Button skillButton;
    public GameManager GM;
    public ClassDatabase classDatabase;

    public void AddSkill(Skill skill, SkillData data)
    {
        this.skill = skill;
        skillIcon.sprite = data.icon;
        skillButton.interactable = true;
        skillLevel.text = skill.level.ToString();
        //load skill tooltip
        GM.tooltipPopup.tooltips[gameObject.name] = skill.GenerateTooltip(data, GM);
    }

    public void ClearSkill()
    {
        skill = null;
        skillButton.interactable = false;
    }

    public void ClickSkillButton()
    {
        GM.skillManager.selectedSkill = skill;
        GM.skillManager.LoadSkillDetails();
    }
}
