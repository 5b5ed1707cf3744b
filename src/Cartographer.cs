/*
 * Runs the cartographer panel, where map fragments are spent on chance-based attempts to unlock
 * the next overworld, hidden or infinity-portal map. SetUpOnStartUp must run first, because it
 * caches the building, its data, an upgrade, the fragment resource, the feature and the map-making
 * party that the other methods read. About once a second while the game runs, Update refreshes the
 * fragment count and grows the feature's XPforLastLevel, which CalculateMapUnlockOdds turns into a
 * worker bonus. UpdateCartographyStuff prices each next map, shows its odds and enables its
 * button. Each Unlock method rolls against the odds, spends the cost last priced, records the
 * attempt and redraws.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class Cartographer : MonoBehaviour
{
    public GameManager GM;
    
    /// <summary>
    /// Seconds gathered since the last tick. Update compares this to tickPeriod.
    /// </summary>
    private float tickTime;
    private readonly float tickPeriod = 1f;
    
    public TextMeshProUGUI fragmentAmount;
    public TextMeshProUGUI workerAmount;
    public TextMeshProUGUI cartographerChat;
    
    public TextMeshProUGUI highNormalMapLevel;
    public TextMeshProUGUI highHiddenMap;
    public TextMeshProUGUI highHiddenMapLevel;
    public TextMeshProUGUI highPortalMap;
    public TextMeshProUGUI highPortalMapLevel;


    public Button normalButton;
    public TextMeshProUGUI normalButtonCostText;
    public TextMeshProUGUI normalButtonSuccessText;
    public Button specialButton;
    public TextMeshProUGUI specialButtonCostText;
    public TextMeshProUGUI specialButtonSuccessText;
    public Button impossibleButton;
    public TextMeshProUGUI impossibleButtonCostText;
    public TextMeshProUGUI impossibleSuccessText;
    /// <summary>
    /// These costs are written only by UpdateCartographyStuff and spent by the Unlock methods, so
    /// the panel must be refreshed before an unlock charges the right amount.
    /// </summary>
    public double newNormalMapCost;
    public double specialCost;
    public double impossibleCost;
    

    public GameObject effectPrefab;
    public Sprite successImage;
    public Sprite failImage;

    public GameFeature cartographerFeature;
    public Party mapMakingParty;
    
    public Building cartographer;
    public BuildingData cartographerData;
    public BuildingUpgrade buildingUpgradeOdds;
    
    private Resource mapFrags;

    public bool isOpen;
    /// <summary>
    /// Side result of CalculateMapUnlockOdds, read by the Unlock methods just after they call it.
    /// It holds the success chance with only upgrades and attempts applied.
    /// </summary>
    private float oddsBeforeWorkerHeroBonus;


    public void Update()
    {
        if(!GM.gameIsRunning)
            return;
        
        tickTime += Time.deltaTime;
        // Resetting to 0 instead of subtracting the period drops any overshoot, so ticks run
        // slightly longer than a second.
        if (tickTime > tickPeriod)
        {
            UpdateMapFrags();
            UpdateSuccessBonus();
            tickTime = 0;
        }
        
        
    }

    public void SetUpOnStartUp()
    {
        cartographer = GM.player.GetBuilding((int) BuildingList.cartographer);
        cartographerData = GM.fortress.GetBuildingData((int) BuildingList.cartographer);
        mapFrags = GM.player.GetResource(ResourceType.mapFragments);
        cartographerFeature = GM.player.GetFeature(Feature.cartographer);

        mapMakingParty = GM.heroManager.GetParty(Activities.maps);

        // Cached once here, so CalculateMapUnlockOdds sees upgrade level changes through this same
        // object.
        buildingUpgradeOdds = GM.player.GetBuilding((int) BuildingList.cartographer).GetBuildingUpgrade((int) CartographerUpgrades.mapSuccessBonus);
        
        UpdateWorkerAmount();
    }

    public void AddCartographertWorker()
    {
        // The feature owns the worker count, and the label is redrawn from it right after.
        cartographerFeature.AddWorker(GM);
        UpdateWorkerAmount();
    }
    
    /// <summary>
    /// Failure chance (1 - base) is divided by all the multipliers, and success is 1 minus that.
    /// Example: base 0.5, one prior attempt (cheevMult 1.2) and every other bonus 1 gives failure
    /// 0.4167, so odds are about 0.583. The result is capped at 1.
    /// </summary>
    public float CalculateMapUnlockOdds(Map map)
    {
        float odds;

        float baseOdds = GM.mapDB.FindMapData(map.mapLevel, map.mapType).baseUnlockChance;
        // Each earlier attempt adds a shrinking bonus of 0.2, 0.17, 0.1445 and so on. Three
        // attempts give 1.5145, and the total can never pass 1 + 0.2/0.15 ≈ 2.333.
        int cheevBonus = (int) map.metrics.GetMetricValue(MetricType.mapUnlockAttempts);

        float cheevMult = 1f;
        if (cheevBonus > 0)
        {
            float bonusToAdd = 0.2f;
            for (int i = 0; i < cheevBonus; i++)
            {
                cheevMult += bonusToAdd;
                bonusToAdd *= 0.85f;
            }
        }

        // Accumulated XP adds 0.1% per point: 250 XP gives 1.25.
        float workerBonus = 1f + (float) cartographerFeature.XPforLastLevel / 1000f;
        double buildingUpgradeBonus = 1;
        if (buildingUpgradeOdds.level > 0)
        {
            buildingUpgradeBonus += GM.player.GetBuilding((int) BuildingList.cartographer).GetBuildingUpgradeEffectAmount(cartographerData, (int)CartographerUpgrades.mapSuccessBonus);
        }
        
        // The hero boost applies to every map type. Hidden maps also multiply in the secret-map
        // discovery modifier.
        double heroBonus = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.mapmakerBoost, GM).calcMultValue;
        if (map.mapType == MapType.hidden)
        {
            heroBonus *= GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.secretMapDiscoveryChance, GM)
                .calcMultValue;
        }
        
        // Tells the Unlock methods whether success was already certain without the hero and worker
        // bonuses.
        oddsBeforeWorkerHeroBonus = 1f - (1f - baseOdds) / ((float) buildingUpgradeBonus * cheevMult);
        odds = 1f - baseOdds;
        // When base odds are 1 or more the failure chance is not positive, so the division is
        // skipped and the cap returns 1.
        if (odds > 0)
            odds /= (float) buildingUpgradeBonus * cheevMult * (float) heroBonus * workerBonus;
        

        var tempOdds = 1f - odds;

        if (tempOdds > 1f)
            return 1f;
        
        return tempOdds;
    }

    /// <summary>
    /// Instant closing skips the half-second hide.
    /// </summary>
    public void CloseCartographerWindow(bool instant=false)
    {
        float time = 0.5f ;
        if (instant)
            time = 0f;
        CustomFunctions.HideObject(GM.cartographerPanel, time);
        isOpen = false;
    }

    /// <summary>
    /// The next map is one level above the highest unlocked one. The overworld branch uses the
    /// result directly, so at least one area map must be unlocked. Hidden and portal maps fall back
    /// to level 1 when none are unlocked. UpdateCartographyStuff treats a null result as no further
    /// map.
    /// </summary>
    public Map FindNextMapToUnlock(MapType type)
    {
        if (type == MapType.overworld)
        {
            Map areaMap = GetHighestAreaMapLevel();
            return GM.mapDB.FindAreaMap(areaMap.mapLevel + 1);
        }
        
        if (type == MapType.hidden)
        {
            HiddenMap hMap = GetHighestHiddenMapLevel();
            if (hMap == null)
                return GM.mapDB.FindHiddenMap(1);
            return GM.mapDB.FindHiddenMap(hMap.mapLevel + 1);
            
        }

        if (type == MapType.infinityPortal)
        {
            InfinityMap infMap = GetHighestInfinityPortalLevel();
            if (infMap == null)
                return GM.mapDB.FindInfinityPortal(1);
            return GM.mapDB.FindInfinityPortal(infMap.mapLevel + 1);
            
        }
        
      
        return null;
    }

    public void GenerateSuccessFailEffect(bool success, Transform parent)
    {
        
        // SetParent with worldPositionStays false makes this position local to the button, so the
        // effect appears on it.
        Vector3 spawnPos = new Vector3(0,0,1);
        GameObject effect = Instantiate(effectPrefab, spawnPos, Quaternion.identity);
        effect.transform.SetParent(parent, false);

        if (success)
        {
            effect.GetComponent<Image>().sprite = successImage;
        }
        else
        {
            effect.GetComponent<Image>().sprite = failImage;
        }
        
        // Sizes the effect's image, makes it drift upward, then starts the fade.
        Fade fadeEffect = effect.GetComponent<Fade>();
        fadeEffect.floatUp = true;
        fadeEffect.FadingImage.rectTransform.sizeDelta = new Vector2(250,250);
        fadeEffect.StartFade(GM, true);
    }

    /// <summary>
    /// Keeps the first unlocked map with the highest level. Levels of 0 or below are ignored, and
    /// the result is null when nothing qualifies.
    /// </summary>
    public Map GetHighestAreaMapLevel()
    {
        int highestMapLevel = 0;

        Map highMap = null;
        foreach (var cur in GM.player.maps)
        {
            if (cur.mapLevel > highestMapLevel && cur.unlocked == true)
            {
                highMap = cur;
                highestMapLevel = cur.mapLevel;
            }
        }

        return highMap;
    }

    public HiddenMap GetHighestHiddenMapLevel()
    {
        int highestMapLevel = 0;

        HiddenMap highMap = null;
        foreach (var cur in GM.player.hiddenMaps)
        {
            if (cur.mapLevel > highestMapLevel && cur.unlocked == true)
            {
                highMap = cur;
                highestMapLevel = cur.mapLevel;
            }
        }

        return highMap;
    }

    public InfinityMap GetHighestInfinityPortalLevel()
    {
        var highestMapLevel = 0;

        InfinityMap highMap = null;
        foreach (var cur in GM.player.challengeMaps)
        {
            if (cur.mapLevel > highestMapLevel && cur.unlocked)
            {
                highMap = cur;
                highestMapLevel = cur.mapLevel;
            }
        }

        return highMap;
    }

    public void RemoveCartographerWorker()
    {
        cartographerFeature.RemoveWorker(GM);
        UpdateWorkerAmount();
    }

    public void ShowCartographerPanel()
    {
        // The fragment hint is shown once, on the first opening, and is then marked done.
        Hint hint = GM.player.GetHint((int) Hints.clickFragments);
        if(!hint.completed)
        {
            GM.GenerateHintBox(ArrowDirection.up, -119, 56, "These are map fragments and this shows how many you have.  You need these to open portals to new areas.", "Look\nHere");
            hint.CompleteHint();
        }
        
        
        
        CustomFunctions.ShowObject(GM.cartographerPanel, 0.5f);
        UpdateCartographyStuff();
        isOpen = true;
    }

    public void UnlockImpossibleMap()
    {
        Map map = FindNextMapToUnlock(MapType.infinityPortal);
        float odds = CalculateMapUnlockOdds(map);

        
        
        // A uniform roll below the odds succeeds, so odds of 0.583 win about 58% of the time.
        if (Random.Range(0f, 1f) < odds)
        {
            // Worker and hero XP is spent only when it was needed. If upgrades and attempts alone
            // guaranteed success, the XP is kept.
            if (oddsBeforeWorkerHeroBonus < 1f)
            {
                cartographerFeature.XPforLastLevel = 0;
            }
            
            map.Unlock();
            GenerateSuccessFailEffect(true, impossibleButton.transform);
        }
        else
        {
            GenerateSuccessFailEffect(false, impossibleButton.transform);
        }

        // The cost is paid on failure as well as success. Each attempt also raises cheevMult for
        // the next try at this map.
        GM.player.SpendResource(ResourceType.mapFragments, impossibleCost);
        map.metrics.UpdateMetric(MetricType.mapUnlockAttempts, 1);
        UpdateCartographyStuff();
        UpdateMapFrags();
        GM.mapSelectionMgr.DisplayInfinityNodes();
    }
    
    public void UnlockNormalMap()
    {
        Map map = FindNextMapToUnlock(MapType.overworld);
        float odds = CalculateMapUnlockOdds(map);

        // Same roll and XP rule as the portal unlock, but the map is marked unlocked by setting
        // its flag directly.
        if (Random.Range(0f, 1f) < odds)
        {
            if (oddsBeforeWorkerHeroBonus < 1f)
            {
                cartographerFeature.XPforLastLevel = 0;
            }
            map.unlocked = true;
            GenerateSuccessFailEffect(true, normalButton.transform);
        }
        else
        {
            GenerateSuccessFailEffect(false ,normalButton.transform);
        }

        map.metrics.UpdateMetric(MetricType.mapUnlockAttempts, 1);
        // Charges the newNormalMapCost from the last refresh, whatever the outcome.
        GM.player.SpendResource(ResourceType.mapFragments, newNormalMapCost);
        UpdateCartographyStuff();
        UpdateMapFrags();
        GM.mapSelectionMgr.DisplayMapNodePage();
    }

    public void UnlockSpecialMap()
    {
        Map map = FindNextMapToUnlock(MapType.hidden);
        
        float odds = CalculateMapUnlockOdds(map);
        if (Random.Range(0f, 1f) < odds)
        {
            if (oddsBeforeWorkerHeroBonus < 1f)
            {
                cartographerFeature.XPforLastLevel = 0;
            }
            map.unlocked = true;
            
            GenerateSuccessFailEffect(true, specialButton.transform);
        }
        else
        {
            GenerateSuccessFailEffect(false, specialButton.transform);
        }
        
        // Charges the specialCost from the last refresh, then counts the attempt toward that map's
        // growing attempt bonus.
        GM.player.SpendResource(ResourceType.mapFragments, specialCost);
        map.metrics.UpdateMetric(MetricType.mapUnlockAttempts, 1);
        UpdateCartographyStuff();
        UpdateMapFrags();
        GM.mapSelectionMgr.DisplayMapNodePage();
    }

    public void UpdateCartographyStuff()
    {
        // The feeGains upgrade scales all three costs by its effectAmount once it has at least one
        // level.
        BuildingUpgrade odds = cartographer.GetBuildingUpgrade((int) CartographerUpgrades.feeGains);

        double oddsBonus = 1;
        if (odds.level > 0)
            oddsBonus *= odds.effectAmount;

        Resource frags = GM.player.GetResource(ResourceType.mapFragments);

        // With no next map, the label shows the highest unlocked level and the button is disabled
        // with unknown cost.
        Map newMap = FindNextMapToUnlock(MapType.overworld);
        if (newMap == null)
        {
            highNormalMapLevel.text = GetHighestAreaMapLevel().mapLevel.ToString("n0");
            normalButtonSuccessText.text = "Success Chance:\n0%";
            normalButtonCostText.text = "?";
            normalButton.interactable = false;
        }
        else
        {
            // Linear pricing: level 4 costs 4 × 15 = 60 fragments before the fee multiplier.
            newNormalMapCost = newMap.mapLevel * 15 * oddsBonus;
            
            highNormalMapLevel.text = (newMap.mapLevel - 1).ToString("n0"); //so we look at our last map created, not the one being created
            normalButtonSuccessText.text = "Success Chance:\n" + CalculateMapUnlockOdds(newMap).ToString("P1");

            // The button is enabled only when the fragments on hand cover the cost.
            if (frags.amount < newNormalMapCost)
                normalButton.interactable = false;
            else
                normalButton.interactable = true;
        
            normalButtonCostText.text = newNormalMapCost.ToString("n0");
          
        }

        Map special = FindNextMapToUnlock(MapType.hidden);
        if (special == null)
        {
            highHiddenMapLevel.text = GetHighestHiddenMapLevel().mapLevel.ToString("n0");
            specialButtonSuccessText.text = "Success Chance:\n0%";
            specialButtonCostText.text = "?";
            specialButton.interactable = false;
        }
        else
        {
            highHiddenMapLevel.text = (special.mapLevel - 1).ToString("n0"); //so we look at our last map created, not the one being created

            // Level 2 costs 2^1.4 × 25 ≈ 66 fragments before the fee multiplier.
            specialCost = Math.Pow(special.mapLevel, 1.4) * 25 * oddsBonus;
            
            if (frags.amount < specialCost)
                specialButton.interactable = false;
            else
                specialButton.interactable = true;
        
            specialButtonCostText.text = specialCost.ToString("n0");

            specialButtonSuccessText.text = "Success Chance:\n" + CalculateMapUnlockOdds(special).ToString("P1");
        }

        // The portal button stays hidden until the infinity portal feature is unlocked, and its
        // cost is not recomputed while hidden.
        if (GM.player.GetFeature(Feature.infinityPortals).unlocked)
        {
            impossibleButton.gameObject.SetActive(true);
            Map impossibleMap = FindNextMapToUnlock(MapType.infinityPortal);
            if (impossibleMap == null)
            {
                highPortalMapLevel.text = GetHighestInfinityPortalLevel().mapLevel.ToString("n0");
                impossibleSuccessText.text = "Success Chance:\n0%";
                impossibleButtonCostText.text = "?";
                impossibleButton.interactable = false;
            }
            else
            {
                highPortalMapLevel.text = (impossibleMap.mapLevel - 1).ToString("n0"); //so we look at our last map created, not the one being created

                // Level 2 costs 2^1.5 × 500 ≈ 1,414 fragments before the fee multiplier.
                impossibleCost = Math.Pow(impossibleMap.mapLevel, 1.5) * 500 * oddsBonus;

                if (frags.amount < impossibleCost)
                    impossibleButton.interactable = false;
                else
                    impossibleButton.interactable = true;

                impossibleButtonCostText.text = impossibleCost.ToString("n0");

                impossibleSuccessText.text = "Success Chance:\n" + CalculateMapUnlockOdds(impossibleMap).ToString("P1");
            }
        }
        else
        {
            impossibleButton.gameObject.SetActive(false);
        }

        cartographerChat.text = RandomGenerators.GetCartographerTalk();
    }

    public void UpdateMapFrags()
    {
        fragmentAmount.text = mapFrags.amount.ToString("n0");
    }

    /// <summary>
    /// Runs once per tick. Each hero in the party adds 1 XP and each assigned worker adds 0.1, so 2
    /// heroes and 5 workers add 2.5 per second. The XP builds up until a successful unlock resets
    /// it.
    /// </summary>
    public void UpdateSuccessBonus()
    {
        foreach (var cur in mapMakingParty.heroes)
        {
            cartographerFeature.XPforLastLevel++;
        }

        cartographerFeature.XPforLastLevel += (cartographerFeature.assignedWorkers * 0.1);
    }

    public void UpdateWorkerAmount()
    {
        workerAmount.text = cartographerFeature.assignedWorkers.ToString("n0");
    }
}
