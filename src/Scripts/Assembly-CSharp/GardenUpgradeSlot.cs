/*
 * Shows one garden upgrade with its level, bonus and next-level cost, and buys levels with plant
 * resources. LoadUpgrade binds the upgrade and its data and masks the name and tooltip while the
 * upgrade is locked. It then calls UpdateCostAndLevel, which also runs after each purchase so the
 * cost, colour and button state track the new level. PurchaseUpgrade spends the resource only when
 * the player can afford it.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class GardenUpgradeSlot : MonoBehaviour
{   
    //Set in Inspector
    public GameManager GM;
    public GardenUpgrade gardenUpgrade;
    public GardenUpgradeData data;

    //Images Slots
    public Image upgradeImage;
    public TextMeshProUGUI upgradeName;
    public TextMeshProUGUI upgradeLevel;

    public Image upgradeModImage;
    public TextMeshProUGUI upgradeValueText;

    public Image resourceCostImage;
    public TextMeshProUGUI resourceCostText;

    //Tooltip
    public Image tipImage;

    //Button
    public Button upgradeButton;

    public void Start()
    {
        // The image name becomes the key under which LoadUpgrade stores this upgrade's description
        // in the tooltip table.
        tipImage.name = CustomFunctions.GetRandomNumber(44d,45d).ToString();
    }

    public void LoadUpgrade(GardenUpgrade upgrade, GardenUpgradeData data) //called by GardenManager
    {
        gardenUpgrade = upgrade;
        this.data = data;

        // The icon loads even when locked; the locked branch below only blacks it out.
        upgradeImage.sprite = Resources.Load<Sprite>("Icons/Garden/" + gardenUpgrade.id.ToString());//doesn't need to be here if in design view

        //Check Upgrade Unlocked
        if(!upgrade.unlocked)
        {
            upgradeImage.color = Color.black;
            upgradeName.text = "????????";
            tipImage.gameObject.SetActive(false);
        }
        else
        {
            upgradeImage.color = Color.white;
            upgradeName.text = data.name;
            tipImage.gameObject.SetActive(true);
            GM.tooltipPopup.tooltips[tipImage.name] = data.desc;
        }

        UpdateCostAndLevel();
    }

    public void PurchaseUpgrade()
    { //called by button
        // Rounding up matches the cost shown by UpdateCostAndLevel, so the amount charged is the
        // amount displayed; a raw cost of 12.2 charges 13.
        double cost = System.Math.Ceiling(gardenUpgrade.GetNextLevelCost(data));
        Resource tmp = new Resource(data.plantTypeCost, cost);

        switch(GM.player.CanAffordResource(tmp)) //afford protection
        {
            case true:
            GM.player.SpendResource(tmp.type, tmp.amount);
            // The level rises only after spending, then the slot refreshes so the label shows the
            // next level's cost.
            gardenUpgrade.LevelUp();
            UpdateCostAndLevel();
            // These ids feed hero stats, so every hero recomputes its modified stats after the
            // purchase.
            if(data.id == 20 ||data.id == 30 || data.id == 32) //if garden is being used to update exp mod, or household mods,,or star index
            {
                foreach(Hero h in GM.player.heroes)
                {
                    h.UpdateModifiedStats(GM);
                }
            }
            break;

            case false: //abort
            break;
        }
    }

    public void UpdateCostAndLevel()
    {
        switch(gardenUpgrade.unlocked)
        {
            case true:
            //visible
            upgradeModImage.gameObject.SetActive(true);
            resourceCostImage.gameObject.SetActive(true);
            upgradeButton.gameObject.SetActive(true);
            //text and sprites
            upgradeLevel.text = gardenUpgrade.level.ToString("n0");

            upgradeModImage.sprite = CustomFunctions.GetGlobalModIcon(data.upgradeType);
            upgradeValueText.text = gardenUpgrade.GetBonusValue().ToString("n2") + "x";

            resourceCostImage.sprite = CustomFunctions.GetResourceSprite(data.plantTypeCost);
            double cost = System.Math.Ceiling(gardenUpgrade.GetNextLevelCost(data));
            resourceCostText.text = cost.ToString("n0");
            Resource tmp = new Resource(data.plantTypeCost, cost);
            switch(GM.player.CanAffordResource(tmp)) //afford protection
            {
                case true:
                upgradeButton.interactable = true;
                break;

                case false: //abort
                // When the player can't pay, the cost is wrapped in a TextMeshPro rich-text colour
                // tag and the button is disabled.
                resourceCostText.text = "<color=red>" + resourceCostText.text + "</color>";
                upgradeButton.interactable = false;
                break;
            }
            break;

            case false:
            //hidden
            upgradeLevel.text = "";
            upgradeButton.gameObject.SetActive(false);
            upgradeModImage.gameObject.SetActive(false);
            resourceCostImage.gameObject.SetActive(false);
            break;
        }
    }
}
