/*
 * Shows one artifact in a shelf slot. The chargingSlot flag marks the slot as either a main-shelf
 * entry or a charging-shelf entry. LoadArtifact fills in the display or falls back to the vacant
 * look. StartCharging and StopCharging move an artifact in and out of the artifact manager's
 * chargingArtifacts list and charging shelf slots, then ask the manager to redraw the shelves.
 * Tooltips live in GM.tooltipPopup.tooltips, keyed by the name of tooltipImage's GameObject.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;
using System.Text;

public class ArtifactSlot : MonoBehaviour
{
    public GameManager GM;

    public Artifact artifact;
    public ArtifactData artifactData;


    public Image icon;
    public Slider chargeBar;
    public Image fillBar;

    public Image artifactLevelBanner;
    public TextMeshProUGUI levelText;
    public Image maxLevelImage;

    public Image currentlyChargingImage;
    public Button startChargingButton;
    public Button stopChargingButton;

    public Image tooltipImage;

    public bool chargingSlot;

    public void Awake()
    {
        if(tooltipImage != null)
        {
            // Renames the tooltip image to a random number between 1 and 2, so slots built from
            // the same prefab almost surely get separate tooltip keys.
            tooltipImage.gameObject.name = Random.Range(1f,2f).ToString();
        }
    }

    public void LoadArtifact(Artifact art, ArtifactData data)
    {
        artifact = art;
        artifactData = data;

        // Icon, banner and bar are shown first; the vacant path below hides whichever of them does
        // not apply.
        CustomFunctions.ShowObject(icon.gameObject, 0);
        CustomFunctions.ShowObject(artifactLevelBanner.gameObject, 0);
        CustomFunctions.ShowObject(chargeBar.gameObject, 0);

        icon.sprite = data.icon;

        if(artifact.unlocked)
        {
            
            icon.color = Color.white;
            icon.GetComponent<Button>().interactable = true;
            
            UpdateLevel();
            UpdateCharge();
            UpdateChargeStatus();
            UpdateTooltip();
        }
        else
        {
            // A locked artifact still has artifactData set, so on the main shelf this produces a
            // black silhouette with an unlock hint.
            ShowVacantSlot();
        }
    }

    public void HideChargingSlot()
    {
        CustomFunctions.HideObject(gameObject, 0f);
    }

    public void RemoveArtifact()
    {
        artifact = null;
        artifactData = null;

        // With both fields cleared, a charging slot shows "Vacant" and a main-shelf slot hides its
        // icon and drops its tooltip.
        ShowVacantSlot();
    }

    public void ShowChargingSlot()
    {
        CustomFunctions.ShowObject(gameObject, 0f);
    }

    public void ShowDetailsPanel()
    {
        GM.artifactManager.ShowDetailsPanel(artifact, artifactData);
    }

    public void ShowVacantSlot()
    {
        CustomFunctions.HideObject(artifactLevelBanner.gameObject, 0f);
        CustomFunctions.HideObject(chargeBar.gameObject, 0f);
        if(startChargingButton != null)
        {
            CustomFunctions.HideObject(startChargingButton.gameObject, 0f);
        }
        
        if(chargingSlot)
        {
            GM.tooltipPopup.tooltips[tooltipImage.name] = "Vacant";
            CustomFunctions.HideObject(icon.gameObject, 0);
            CustomFunctions.HideObject(stopChargingButton.gameObject, 0);
        }
        else
        {
            if(artifactData != null)
            {
                icon.color = Color.black;
                GM.tooltipPopup.tooltips[tooltipImage.name] = "???????\n" + CustomFunctions.GetUnlockHint(artifactData.unlockedBy);
                icon.GetComponent<Button>().interactable = false;

                // Here the artifact is locked, so this only hides the start button and the
                // charging marker.
                UpdateChargeStatus();
            }
            else
            {
                CustomFunctions.HideObject(icon.gameObject, 0f);
                GM.tooltipPopup.tooltips.Remove(tooltipImage.name);
            }
        }
    }

    public void StartCharging()
    {
        // Charging only starts while fewer artifacts are charging than the player has slots; with
        // 2 slots and 2 charging, the call does nothing.
        if(GM.player.GetArtifactChargeSlots() > GM.artifactManager.chargingArtifacts.Count)
        {
            artifact.charging = true;
            GM.artifactManager.chargingArtifacts.Add(artifact);

            // The artifact goes into the first empty charging shelf slot only.
            foreach(ArtifactSlot slot in GM.artifactManager.chargingShelfSlots)
            {
                if(slot.artifact == null)
                {
                    slot.LoadArtifact(artifact, artifactData);
                    break;
                }
            }

            GM.artifactManager.ShowArtifactShelf();
        }
    }

    public void StopCharging()
    {
        artifact.charging = false;
        GM.artifactManager.chargingArtifacts.Remove(artifact);

        // Every charging shelf slot holding this artifact is cleared, not just the first.
        foreach(ArtifactSlot slot in GM.artifactManager.chargingShelfSlots)
        {
            if(slot.artifact == artifact)
            {
                slot.RemoveArtifact();
            }
        }

        GM.artifactManager.ShowChargingShelf();
        GM.artifactManager.ShowArtifactShelf();
    }

    public void UpdateCharge()
    {
        // At max level the bar is shown full and cyan instead of as a charge ratio.
        if(artifact.level >= artifactData.maxLevel)
        {
            chargeBar.value = 1;
            fillBar.color = Color.cyan;
        }
        else
        {
            // For example, a charge of 30 out of 120 gives a bar value of 0.25.
            chargeBar.value = (float)(artifact.currentCharge)/(float)(artifact.chargeForNextLevel);
            fillBar.color = Color.magenta;
        }
    }

    public void UpdateChargeStatus()
    {
        if(chargingSlot)
        {
            // A charging slot offers the stop button only while it holds an artifact.
            if(artifact == null)
            {
                CustomFunctions.HideObject(stopChargingButton.gameObject, 0.25f);
            }
            else
            {
                CustomFunctions.ShowObject(stopChargingButton.gameObject, 0.25f);
            }
        }
        else
        {
            if(!artifact.unlocked)
            {
                CustomFunctions.HideObject(startChargingButton.gameObject, 0.25f);
                CustomFunctions.HideObject(currentlyChargingImage.gameObject, 0.25f);
            }
            else
            {
                if(artifact.charging)
                {
                    CustomFunctions.ShowObject(currentlyChargingImage.gameObject, 0.25f);
                    CustomFunctions.HideObject(startChargingButton.gameObject, 0.25f);

                    // The icon is made transparent so the charging marker takes its place on the
                    // main shelf.
                    icon.color = Color.clear;
                }
                else
                {
                    icon.color = Color.white;

                    // Start is offered only when a charging slot is free and the artifact can
                    // still level up.
                    if(GM.artifactManager.VacantChargingSlots() && artifact.level < artifactData.maxLevel)
                    {
                        CustomFunctions.ShowObject(startChargingButton.gameObject, 0.25f);
                    }
                    else
                    {
                        CustomFunctions.HideObject(startChargingButton.gameObject, 0.25f);
                    }

                    CustomFunctions.HideObject(currentlyChargingImage.gameObject, 0.25f);
                }
            }
        }
    }

    public void UpdateLevel()
    {
        if(artifact.level < artifactData.maxLevel)
        {
            CustomFunctions.HideObject(maxLevelImage.gameObject, 0);
            levelText.text = artifact.level.ToString("n0");
        }
        else
        {
            CustomFunctions.ShowObject(maxLevelImage.gameObject, 0);
            levelText.text = "";
        }
    }

    public void UpdateTooltip()
    {
        StringBuilder tooltipPop = new StringBuilder();

        // AppendLine plus the embedded "\n" leaves a blank line after the header.
        tooltipPop.AppendLine(artifactData.name + " - Level " + artifact.level.ToString() + "\n");

        // Unlock-type artifacts have no numeric bonus, so the bonus line is skipped.
        if(artifact.bonusType != GlobalModTypes.unlock)
            tooltipPop.AppendLine(artifact.GenerateBonusDisplayString(artifactData, GM.artifactManager.powerBoostMult) + " " + CustomFunctions.GetGlobalModDescription(artifactData.bonusType) + "\n");

        tooltipPop.Append(artifactData.desc);

        // Only the main-shelf slot notes that charging is in progress; the charging-shelf slot is
        // marked by where it sits.
        if(artifact.charging && !chargingSlot)
        {
            tooltipPop.Append("\n\nCURRENTLY CHARGING");
        }

        GM.tooltipPopup.tooltips[tooltipImage.name] = tooltipPop.ToString();
    }
}
