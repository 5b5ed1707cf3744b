/*
 * Drives one distiller's UI slot, showing its source and target items, the diluting or
 * concentrating direction, the remaining time, and the load or collect buttons.
 * UpdateDistillerSlot reads the Distiller's state and sets the distilling flag; its call to
 * SetConcrentrateDiluteLabel sets the concentrating flag. Distill relies on both flags when it is
 * later called with an elapsed duration. It turns that time into source units consumed and target
 * amount produced. It then refreshes the whole slot when the source runs out, or only the time and
 * quantity labels otherwise.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class DistillerSlot : MonoBehaviour
{
    public GameManager GM;
    public Transform distillerSlot;
    public Distiller distiller;
    public bool distilling;
    public bool concentrating;
    public Transform loadDistillerButton;
    public InventorySlot distillingSourceSlot;
    public InventorySlot distillingTargetSlot;
    public Button sentToInventoryButton;
    public Button sendToStorageButton;
    public TextMeshProUGUI distillingFunctionLabel;
    public TextMeshProUGUI durationLeftText;
    public Transform collectButtonPanel;

    public void CollectItemFromDistiller(string toWhere)
    {
        // Cleared before handing off, so the refresh below decides from the distiller's new state
        // whether the slot counts as distilling again.
        distilling = false;
        GM.apothecaryMgr.CollectItemFromDistiller(distiller, distillingSourceSlot.data.level, toWhere);
        UpdateDistillerSlot();
    }

    public bool Distill(float duration)
    {
        if (!distilling)
            return false;

        // Time per unit depends on the source item's level, the direction and the apothecary speed
        // bonus. Dividing the duration by it gives units, keeping fractions: a duration of 30 at
        // 10 per unit gives 3 units.
        float distillingTimePerUnit = CustomFunctions.CalculateDistillingTime(distillingSourceSlot.data.level, concentrating, GM.apothecaryMgr.apothecaryDistillSpeedBonus);

        double quantityToDistill = duration / distillingTimePerUnit;

        // Capped at what remains so the source can reach exactly zero, which the completion check
        // below compares against.
        if (quantityToDistill > distiller.sourceItemQty)
        {
            quantityToDistill = distiller.sourceItemQty;
        }

        double newConvertedAmount = CustomFunctions.CalculateDistillingConversionAmount(quantityToDistill, concentrating, GM.apothecaryMgr.apothecaryDistillEffBonus);

        distiller.Distill(quantityToDistill, newConvertedAmount);

        // Once the source is empty, a full refresh switches the slot to its collect state before
        // the completion popup is shown.
        if (distiller.sourceItemQty == 0)
        {
            UpdateDistillerSlot();
            
            GM.PopUpBox("Distilling is complete!", (int)PopUpType.button, GM.marketplaceGroup,1.5f, "icons/UI/apothecary/distiller");
        }

        else
        {
            UpdateDurationRemaining(GM.apothecaryMgr.apothecaryDistillSpeedBonus);
            UpdateQuantities();
        }

        return true;

    }

    public void LoadDistiller(Distiller distiller)
    {
        this.distiller = distiller;
        UpdateDistillerSlot();
    }

    public void SetConcrentrateDiluteLabel()
    {
        // Both labels are blank when nothing is loaded. Direction is read from item ids: a source
        // id above the target id means diluting, otherwise concentrating.
        if (distiller.sourceItemQty == 0 && distiller.targetItemID == 0)
        {
            distillingFunctionLabel.text = "";
            durationLeftText.text = "";
        }
        else
        {
            // The finished case only labels the slot; the concentrating flag is set only while
            // source remains and a target is assigned. Other combinations leave the labels
            // unchanged.
            if (distiller.sourceItemQty == 0 && distiller.targetItemQty > 0)
            {
                if (distiller.sourceItemID > distiller.targetItemID)
                {
                    distillingFunctionLabel.text = "Diluting";
                }
                else
                {
                    distillingFunctionLabel.text = "Concentrating";
                }

                durationLeftText.text = "Complete!";
            }
            else
            {
                if (distiller.sourceItemQty > 0 && distiller.targetItemID > 0)
                {
                    if (distiller.sourceItemID > distiller.targetItemID)
                    {
                        distillingFunctionLabel.text = "Diluting";
                        concentrating = false;
                    }
                    else
                    {
                        distillingFunctionLabel.text = "Concentrating";
                        concentrating = true;
                    }
                }
            }
        }

    }

    public void SetupReadyToCollect()
    {
        loadDistillerButton.gameObject.SetActive(false);
        collectButtonPanel.gameObject.SetActive(true);
    }

    public void SetupReadyToLoad()
    {
        loadDistillerButton.gameObject.SetActive(true);
        distillingSourceSlot.gameObject.SetActive(false);
        distillingTargetSlot.gameObject.SetActive(false);
        collectButtonPanel.gameObject.SetActive(false);
        distillingFunctionLabel.text = "";
        durationLeftText.text = "";
    }

    public void UpdateDistillerSlot()
    {
        // A locked distiller hides the whole slot and skips every other update, including the
        // distilling flag.
        if (!distiller.unlocked)
        {
            distillerSlot.gameObject.SetActive(false);
            return;
        }

        distillerSlot.gameObject.SetActive(true);

        if (distiller.sourceItemID > 0)
        {
            ItemData sourceItemData = GM.inventoryScript.GetItemData(distiller.sourceItemID);
            distillingSourceSlot.gameObject.SetActive(true);
            distillingSourceSlot.AddDistillerItem(sourceItemData);
            // This count is replaced by UpdateQuantities at the end of the method.
            distillingSourceSlot.UpdateQuantity(Convert.ToInt32(distiller.sourceItemQty));
            loadDistillerButton.gameObject.SetActive(false);
        }

        if (distiller.targetItemID > 0)
        {
            ItemData targetItemData = GM.inventoryScript.GetItemData(distiller.targetItemID);
            distillingTargetSlot.gameObject.SetActive(true);
            distillingTargetSlot.AddDistillerItem(targetItemData);
            //from the target slot have to use the source itemqty for some reason
            distillingSourceSlot.UpdateQuantity(Convert.ToInt32(distiller.targetItemQty));
        }

        // Chooses the state: nothing loaded means ready to load, an empty source with output means
        // ready to collect, and source left with a target assigned means running. Any other
        // combination leaves the distilling flag as it was.
        if(distiller.sourceItemID == 0 && distiller.targetItemID == 0)
        {
            SetupReadyToLoad();
            distilling = false;
        }

        else if (distiller.sourceItemQty == 0 && distiller.targetItemQty > 0)
        {
            SetupReadyToCollect();
            distilling = false;
        }
        else if (distiller.sourceItemQty > 0 && distiller.targetItemID > 0)
        {
            loadDistillerButton.gameObject.SetActive(false);
            collectButtonPanel.gameObject.SetActive(false);
            distilling = true;
        }
        SetConcrentrateDiluteLabel();
        UpdateQuantities();
    }

    public void UpdateDurationRemaining(double distillSpeedUpgradeBonus)
    {
        if (distilling)
        {
            // Remaining time is the per-unit time times the remaining source units: 10 per unit
            // with 4.5 units left gives 45.
            durationLeftText.text = DisplayConversions.FormatTime_D_H_M_S(CustomFunctions.CalculateDistillingTime(distillingSourceSlot.data.level, concentrating, distillSpeedUpgradeBonus) * (float)distiller.sourceItemQty, 2);
        } 
        else
        {
            durationLeftText.text = "";
        }
    }

    public void UpdateQuantities()
    {
        // The source rounds up so a partly consumed unit still shows as remaining, while the
        // target rounds down so only whole produced units show. For example, 2.3 left shows 3, and
        // 4.7 made shows 4.
        distillingSourceSlot.UpdateQuantity(Convert.ToInt32(Math.Ceiling(distiller.sourceItemQty)));
        distillingTargetSlot.UpdateQuantity(Convert.ToInt32(Math.Floor(distiller.targetItemQty)));
    }
}
