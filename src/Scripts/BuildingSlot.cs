/*
 * Displays and advances one fortress building tile. LoadBuilding sets the visuals from the
 * building's unlock state, level and type, and from whether it is being built or upgraded.
 * UpdateBuilding receives elapsed seconds together with outside gather and build multipliers. It
 * moves construction forward, generates workers for Special buildings and produces resources for
 * Producers. When construction or an upgrade finishes, LoadBuilding runs again so the bar style
 * and construction marker switch back. Worker counts for feature buildings come from the player's
 * features or from managers.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BuildingSlot : MonoBehaviour
{
    public Building building;
    public BuildingData data;
    public GameObject buildingSlot;
    public GameObject resourceFadePrefab;

    public Image buildingImage;
    public TextMeshProUGUI buildingNameText;

    public Image prestigeLevel;

    public Image effectImage;
    public TextMeshProUGUI effectText;
    public Image workerImage;
    public TextMeshProUGUI workerAmount;

    public Transform ConstructionImage;

    public Slider progressBar;
    public Image progressBarFillImage;
    public Image progressBarBG;
    public TextMeshProUGUI progressBarText;

    public Slider specialBuildingProgressBar;
    public TextMeshProUGUI specialProgressBarText;

    public Sprite producingBar;
    public Color producingBarBGcolor;

    public Sprite constructingBar;
    public Color constructingBarBGcolor;

    public GameManager GM;

    public void LoadBuilding(Building building, BuildingData data)
    {
        this.building = building;
        this.data = data;

        buildingImage.sprite = Resources.Load<Sprite>("Icons/Buildings/" + building.id.ToString());
        buildingNameText.text = data.buildingName;
        if (!building.unlocked)
        {
            CustomFunctions.HideObject(buildingSlot);
        }
        else
        {
            CustomFunctions.ShowObject(buildingSlot);
            if (building.level > 0)
            {
                // The prestige badge sprite is chosen by the level of the upgrade returned for 5;
                // for example, level 2 loads the sprite named prestige2.
                int prestigeID = building.GetBuildingUpgrade(5).level;
                prestigeLevel.sprite = Resources.Load<Sprite>("Icons/Upgrades/prestige" + prestigeID.ToString());
                buildingImage.gameObject.SetActive(true);
                prestigeLevel.gameObject.SetActive(true);
                if(data.buildingType == BuildingType.Producer)
                {
                    progressBar.gameObject.SetActive(true);
                    effectImage.gameObject.SetActive(true);
                    effectImage.sprite = Resources.Load<Sprite>("Icons/Resources/" + data.resourceProduced.ToString());
                    // Producers show the amount returned by ProcessGain, called with its final
                    // flag set, as the tile's effect number.
                    effectText.text = building.ProcessGain(data, GM, true).amount.ToString("n0");
                }
                else if(data.buildingType == BuildingType.Special)
                {
                    progressBar.gameObject.SetActive(false);
                }
            }
            else
            {
                // At level 0 the icon, the badge and the production bar are hidden, though the
                // construction branch below can show the bar again.
                progressBar.gameObject.SetActive(false);
                buildingImage.gameObject.SetActive(false);
                prestigeLevel.gameObject.SetActive(false);
                if(data.buildingType == BuildingType.Producer)
                {
                    effectImage.gameObject.SetActive(false);
                }
            }

            // During construction or an upgrade, the shared bar switches to the constructing
            // sprite and background. Special buildings use their own separate construction bar
            // instead.
            if (building.underConstruction || building.isUpgradingNow)
            {
                ConstructionImage.gameObject.SetActive(true);
                if(data.buildingType == BuildingType.Special)
                {
                    specialBuildingProgressBar.gameObject.SetActive(true);
                }
                else
                {
                    progressBarBG.color = constructingBarBGcolor;
                    progressBarFillImage.sprite = constructingBar;
                    if(data.buildingType == BuildingType.Producer)
                    {
                        effectImage.gameObject.SetActive(false);
                    }
                    progressBar.gameObject.SetActive(true);
                }

            }
            else
            {
                if (data.buildingType == BuildingType.Special)
                {
                    specialBuildingProgressBar.gameObject.SetActive(false);
                }
                progressBarFillImage.sprite = producingBar;
                progressBarBG.color = producingBarBGcolor;
                ConstructionImage.gameObject.SetActive(false);
            }
        }

        UpdateWorkers();
    }

    public void MakeBuildingConstructionProgress(double outsideBuildMod, float duration)
    {
        // Build speed scales elapsed time, so 2 seconds at a 1.5 modifier removes 3 seconds of
        // build time.
        building.ConstructionProgress(duration * (float)outsideBuildMod);
        if (building.buildTimeToGo <= 0)
        {
            // New construction and upgrades share one countdown. underConstruction decides which
            // finish routine runs, and the tile is reloaded afterwards.
            if (building.underConstruction)
            {
                building.FinishConstruction();
                GM.fortress.FinishConstruction(building);
            }
            else
            {
                building.FinishUpgrading(data, GM.fortress);
            }
            LoadBuilding(building, data);
        }
    }

    public void UpdateBuilding(double outsideGatherMod, double outsideBuildMod, float duration)
    {
        // Nothing happens without data, with zero or negative elapsed time, or while the building
        // is locked.
        if (data == null)
        {
            return;
        }

        if(duration <= 0)
        {
            return;
        }

        if (!building.unlocked)
        {
            return;
        }

        if(data.buildingType == BuildingType.Special)
        {
            if (building.isUpgradingNow || building.underConstruction)
            {
                // The construction bar shows the fraction already built. The time label divides by
                // the build modifier to show real seconds, so 30 seconds left at 1.5 reads 20.
                specialBuildingProgressBar.value = (building.buildTime - building.buildTimeToGo) / building.buildTime;
                specialProgressBarText.text = DisplayConversions.FormatTimeLeft(building.buildTimeToGo / (float)outsideBuildMod);
                MakeBuildingConstructionProgress(outsideBuildMod, duration);
                GM.player.metrics.UpdateMetric(MetricType.buildTime, duration);
            }
        
            progressBarText.text = DisplayConversions.FormatTimeLeft((float)building.productionTimeLeft);
            progressBar.value = (float)((building.productionTime - building.productionTimeLeft) / building.productionTime);
            // Special buildings generate workers. Their countdown runs only at level 1 or higher;
            // when it reaches zero, a worker is granted and a new countdown from
            // DetermineWorkerGainTime starts.
            if (building.level > 0)
            {
                building.productionTimeLeft -= duration;
            }
            if (building.productionTimeLeft <= 0)
            {
                GM.player.GainNewWorker(GM);
                building.productionTimeLeft = building.DetermineWorkerGainTime(this.GM, false);
                // productionTime keeps the full span, so the bar fraction, total minus left over
                // total, starts again at 0.
                building.productionTime = building.productionTimeLeft;
            }
        }
        else
        {
            if (building.isUpgradingNow || building.underConstruction)
            {
                MakeBuildingConstructionProgress(outsideBuildMod, duration);
                GM.player.metrics.UpdateMetric(MetricType.buildTime, duration);
                progressBarText.text = DisplayConversions.FormatTimeLeft(building.buildTimeToGo / (float)outsideBuildMod);
                
                // A build time of zero or less is replaced with the time still to go, giving the
                // fraction below a nonzero divisor whenever time remains; with 30 seconds to go,
                // the bar starts at 0.
                if(building.buildTime <= 0)
                {
                    building.buildTime = building.buildTimeToGo;
                }
                progressBar.value = (building.buildTime - building.buildTimeToGo) / building.buildTime;
            }
            else
            {
                if (building.level > 0)
                {
                    if (data.buildingType == BuildingType.Producer)
                    {
                        // The gather modifier scales the countdown. Once it drops below zero,
                        // ProcessGain adds the resource, and a fading icon and number float up
                        // from the tile.
                        building.productionTimeLeft -= (float)(duration * outsideGatherMod);
                        if (building.productionTimeLeft < 0)
                        {
                            Resource addedResource = building.ProcessGain(data, GM, false);
                            double productionAmount = addedResource.amount;
                            effectText.text = productionAmount.ToString("n0");

                            Vector3 startingFadingPOS = new Vector3(0, 0, 1);
                            GameObject prefabFade = Instantiate(resourceFadePrefab, startingFadingPOS, Quaternion.identity);
                            prefabFade.transform.SetParent(this.transform, false);
                            Fade prefabFadeScript = prefabFade.GetComponent<Fade>();
                            prefabFadeScript.fadingText.text = productionAmount.ToString("n0");
                            prefabFadeScript.FadingImage.sprite = Resources.Load<Sprite>("Icons/Resources/" + addedResource.type.ToString());

                            effectImage.sprite = Resources.Load<Sprite>("Icons/Resources/" + addedResource.type.ToString());
                            prefabFadeScript.StartFade(GM, true, "resource", 0f, 2f);
                            prefabFadeScript.floatUp = true;
                        }

                        // Time left is divided by the gather modifier to show real seconds, so 10
                        // seconds at 2x reads 5.
                        progressBarText.text = DisplayConversions.FormatTimeLeft((float)building.productionTimeLeft / (float)outsideGatherMod);
                        progressBar.value = (float)((building.productionTime - building.productionTimeLeft) / building.productionTime);
                    }
                }
            }
        }
   
    }

    public void UpdateWorkers()
    {
        if(data.buildingType == BuildingType.Special)
        {
            // most of the special buildings are thigns like tavern, cartographer, blacksmith, etc. that just show you a menu for that action/feature, don't have their own productino cycle
            return;
        }

        int workers;
        // Buildings tied to a feature report workers from that feature or its manager, with the
        // apothecary summing alchemy and apothecary workers; other buildings use their own
        // workersAssigned.
        switch (building.id)
        {
            case 10: // tavern
                workers = GM.player.GetFeature(Feature.tavern).assignedWorkers;
                break;
            case 15: // cartographer
                workers = GM.player.GetFeature(Feature.cartographer).assignedWorkers;
                break;
            case 20: // blacksmith
                workers = GM.player.GetFeature(Feature.blacksmith).assignedWorkers;
                break;
            case 25: // artifacts
                workers = GM.player.GetFeature(Feature.artifacts).assignedWorkers;
                break;
            case 30: // expeditions
                workers = GM.expeditionManager.GetTotalExpedWorkers();
                break;
            case 35: // research
                workers = GM.researchManager.GetTotalResearchWorkers();
                break;
            case 40: // blessings
                workers = GM.player.GetFeature(Feature.blessings).assignedWorkers;
                break;
            case 45: // library
                workers = GM.player.GetFeature(Feature.library).assignedWorkers;
                break;
            case 51: // apothecary
                workers = GM.player.GetFeature(Feature.alchemy).assignedWorkers + GM.player.GetFeature(Feature.apothecary).assignedWorkers;
                break;
            default:
                workers = building.workersAssigned;
                break;
        }

        // With zero workers the worker badge is hidden entirely.
        if(workers == 0)
        {
            workerImage.gameObject.SetActive(false);
            return;
        }

        workerImage.gameObject.SetActive(true);
        workerAmount.text = workers.ToString("n0");
    }

    public void PressManageButton()
    {
        GM.fortress.ShowManageBuildingPanel(building, prestigeLevel.sprite);
    }
}
