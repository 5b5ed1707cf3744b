/*
 * Shows one active buff as an icon with a short amount label and a tooltip, refreshing both every
 * half second instead of every frame. When the buff is null or its duration has run out, the box
 * removes its tooltip entry, asks the explore manager to recheck the buff boxes and destroys
 * itself.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BuffBox : MonoBehaviour
{
    public GameObject buffBox;

    public Image buffImage;
    public TextMeshProUGUI buffText;
    public GameManager GM;
    public Buff buff;

    private readonly float tickPeriod = 0.5f;
    private float tickTime;
    void Update()
    {
        tickTime += Time.deltaTime;
        if(tickTime >= tickPeriod)
        {
            if(buff == null )
            {
                // destroy on null time for permanent buffs
                DestroyBuffBox();
                return;
            }

            if(buff.buffDuration <= 0)
            {
                DestroyBuffBox();
                return;
            }

            // Percent buffs are displayed either as a percentage or as a multiplier: 0.25 reads
            // "25% " and 1.5 reads "1.50x ". Other buffs show the raw amount with no decimals.
            string amount = buff.modAmount.ToString("n0");
            if (buff.modType == ModType.percent)
            {
                if (buff.displayType == UpgradeDisplayType.percent)
                {
                    amount = (buff.modAmount * 100).ToString("n0") + "% ";
                }
                else if(buff.displayType == UpgradeDisplayType.xMultiplier)
                {
                    amount = buff.modAmount.ToString("n2") + "x ";
                }
            }

            buffText.text = amount;

            amount = amount + CustomFunctions.GetGlobalModDescription(buff.buff) + "\n\n";

            if (buff.expiresAtEndOfCombat)
            {
                amount = amount + "Expires at end of combat";
            }
            else
            {
                amount = amount + buff.buffDuration.ToString("n0") + " seconds left";
            }
            
            GM.tooltipPopup.tooltips[buffImage.name] = amount;
            tickTime = 0;
        }
    }

    public void SetUpBox(Buff buff, GameManager GM)
    {
        this.GM = GM;
        this.buff = buff;
        buffImage.GetComponent<PopupHolder>().tooltipPopup = GM.tooltipPopup;
        buffImage.sprite = CustomFunctions.GetGlobalModIcon(buff.buff);
        // A random number string becomes the image name, and so the tooltip key, which makes it
        // unlikely that two boxes share one tooltip entry.
        buffImage.name = UnityEngine.Random.Range(0f, 1f).ToString();
    }

    public void DestroyBuffBox()
    {
        GM.tooltipPopup.tooltips.Remove(buffImage.name);
        GM.exploreManager.CheckShowHideBuffBoxes();
        Destroy(buffBox);
    }
}
