/*
 * Applies a span of elapsed or purchased time to the whole game state and fills a summary panel
 * with what happened. CalculateOfflineProgress is the single entry point: it scales the chosen
 * exploration map's recorded all-time metrics by the share of that map's total play time the
 * duration represents, then hands out resources, hero and class experience, enemy and boss drops.
 * It then advances fortress buildings, foremen, tavern, alchemy, apothecary, bazaar, blacksmith,
 * artifacts, expeditions, research, library, garden, dungeons, factions and intervention by the
 * same duration. Resource gains are pooled in resourcesGained through AddResourceToGains and
 * granted in one pass after the fortress step, after which the pool is cleared. The remaining
 * public methods are helpers for that one pass.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;

/// <summary>
/// Scene component whose public fields are inspector-assigned panel widgets; each summary section
/// hides itself when it has nothing to report.
/// </summary>
public class OfflineProgress : MonoBehaviour

{
    public GameManager GM;
    public TextMeshProUGUI mapCompsAndKillsText;
    /// <summary>
    /// Next free hero slot in the summary; reset and advanced during CalculateOfflineProgress, so
    /// afterwards it holds how many heroes were shown (at most 10).
    /// </summary>
    public int currentHero;
    /// <summary>
    /// Fraction of the online rate that offline time earns; it multiplies map resources, event
    /// seconds, exp and kills, so 0.8 gives 80 percent.
    /// </summary>
    public double currentOfflineProgressPercentage = 0.8;

    [Header("Hero box")]
    public TextMeshProUGUI additionalHeroText;
    /// <summary>
    /// heroImage, heroActivityImage, heroXpImage and heroXpText are parallel by index and must each
    /// have at least 10 entries, because slots 0 to 9 are addressed directly.
    /// </summary>
    public Image[] heroImage;
    public Image[] heroActivityImage;
    public Image[] heroXpImage;
    public TextMeshProUGUI[] heroXpText;
    public Sprite regXpIcon;
    public Sprite activtyXpIcon;
    [Header("Equipment box")]
    public TextMeshProUGUI additionalitemsText;
    public Transform equipmentBox;
    /// <summary>
    /// Replaced in Start by the Image components under equipmentBox; the drop display addresses up
    /// to 52 of them.
    /// </summary>
    public Image[] equipmentImage;
    [Header("Resources Box")]
    public TextMeshProUGUI additionalResourcesText;
    public Transform resGainedGrid;
    /// <summary>
    /// Replaced in Start from resGainedGrid; resGainedImages and resGainedText share its indexing,
    /// and up to 17 slots are used.
    /// </summary>
    public PopupHolder[] resGainedBoxes;    
    public Image[] resGainedImages;
    public TextMeshProUGUI[] resGainedText;
    [Header("Feature Objects")]
    public Transform fortressFeature;
    public Transform tavernFeature;
    public Transform alchemistFeature;
    public Transform blacksmithFeature;
    public Transform artifactFeature;
    public Transform expeditionFeature;
    public Transform researchFeature;
    public Transform blessingsFeature;
    public Transform libraryFeature;
    public Transform gardenFeature;
    [Header("Feature Text")]
    public TextMeshProUGUI fortressResults;
    public TextMeshProUGUI tavernResults;
    public TextMeshProUGUI alchemistResults;
    public TextMeshProUGUI blacksmithResults;
    public TextMeshProUGUI artifactResults;
    public TextMeshProUGUI expeditionResults;
    public TextMeshProUGUI researchResults;
    public TextMeshProUGUI blessingResults;
    public TextMeshProUGUI libraryResults;
    public TextMeshProUGUI gardenResults;
    [Header("Saved Numbers")]
    int buildingsCompleted;
    /// <summary>
    /// Pool of pending resource gains, merged by type and emptied after they are granted.
    /// </summary>
    public List<Resource> resourcesGained = new List<Resource>();

    public void Start()
    {        
        // GetComponentsInChildren without includeInactive returns only active objects in hierarchy
        // order, so the slots must be active when Start runs and their order sets the display
        // order.
        equipmentImage = equipmentBox.GetComponentsInChildren<Image>();
        resGainedBoxes = resGainedGrid.GetComponentsInChildren<PopupHolder>();
        // Seeds the pool with fourteen types in a fixed order, so the first summary lists them in
        // this order. Once the pool is cleared, later summaries list types in the order they are
        // first gained.
        resourcesGained.Add(new Resource(ResourceType.mullets));
        resourcesGained.Add(new Resource(ResourceType.platinumMullets));
        resourcesGained.Add(new Resource(ResourceType.ooze));
        resourcesGained.Add(new Resource(ResourceType.vileOoze));
        resourcesGained.Add(new Resource(ResourceType.wood));
        resourcesGained.Add(new Resource(ResourceType.possessedLogs));
        resourcesGained.Add(new Resource(ResourceType.ore));
        resourcesGained.Add(new Resource(ResourceType.brimstone));
        resourcesGained.Add(new Resource(ResourceType.gems));
        resourcesGained.Add(new Resource(ResourceType.soulStone));
        resourcesGained.Add(new Resource(ResourceType.runestones));
        resourcesGained.Add(new Resource(ResourceType.irradiatedRunestones));
        resourcesGained.Add(new Resource(ResourceType.blueprints));
        resourcesGained.Add(new Resource(ResourceType.redprints));
    }

    /// <summary>
    /// Runs every offline system for duration in one pass and writes the panel texts. With
    /// boughtTime set, the time is tallied in boughtTime instead of gameTimer, and hero countdowns
    /// are not advanced.
    /// </summary>
    public void CalculateOfflineProgress(float duration, bool boughtTime = false)

    {
        // Zero or negative input is raised to 1, so the ratios and divisions below work on a
        // positive span.
        if (duration <= 0f)
            duration = 1f;
        if (!boughtTime)
            GM.player.gameTimer += duration;
        else
            GM.player.boughtTime += duration;
        // Three reward bags: materials, consumables and equipment. The first two stack by item id;
        // equipment gets one entry per drop.
        List<Item> mats = new List<Item>();
        List<Item> items = new List<Item>();
        List<Item> equips = new List<Item>();

        // Size of the explore party; zero skips all map gains and leaves mapData null.
        int partySize = GM.heroManager.GetParty(Activities.explore).GetPartySize();
       
        buildingsCompleted = 0;
        // Completions stay fractional here and are floored only for display, the completion metric
        // and platinum mullets; the boss count uses the fractional value.
        float completions = 0;
        double eventSeconds = 0;
        double Exp = 0;
        double kills = 0;
        // Stays null when nobody explores; each drop step below checks it before use.
        MapData mapData = null;
        if (partySize > 0)
        {
            // The map may differ from the current one: see FindMapUsedForGains.
            Map mapToUse = FindMapUsedForGains(GM.player.curMap);
          
            mapData = GM.mapDB.FindAreaMapData(mapToUse.mapLevel);

            // The offline span is recorded on the map before its other metrics are read.
            mapToUse.metrics.UpdateMetric(MetricType.durationOffline, duration);

            //Determine Combat Level Nerf
            double combatNerf = DeterminePartyCombatLevelNerf(mapToUse);

            //determine number of completions
            int completionsPrevious = (int)mapToUse.metrics.GetMetricValue(MetricType.completions);
            // A map never completed yields no completions, which also means no platinum mullets
            // and no boss rolls. Otherwise, for example, 3600 offline seconds over a completion
            // duration of 600 with a nerf of 0.25 gives 6 × 0.25 = 1.5 completions.
            if (completionsPrevious == 0)
                completions = 0;
            else
                completions = ((float)duration / (float)DetermineMapCompletionDurationValue(mapToUse))*(float)combatNerf;
            
            //determine all time value stuff
            double percentageDurationOfMapTotal = ((double)duration / mapToUse.metrics.GetMetricValue(MetricType.durationTotal)) * combatNerf;
            
            // percentageDurationOfMapTotal is offline time over the map's total recorded time,
            // already times combatNerf; 3600 over 36000 with no nerf gives 0.1. Each all-time
            // reward is scaled by that ratio.
            foreach (Resource res in mapToUse.allTimeResourceRewards)
            {
                // For example 0.1 × 5000 all-time × 0.8 × 0.5 (a level 2 map) = 200. Amounts below
                // 1 are dropped, not pooled.
                double amount = percentageDurationOfMapTotal * mapToUse.GetMapResourceReward(res.type).amount * currentOfflineProgressPercentage * GetMapRewardsMult(mapToUse.mapLevel);
                if (amount >= 1)
                {
                    Resource newRes = new Resource(res.type, amount);
                    AddResourceToGains(newRes);
                }
            }

            // These three take combatNerf again on top of the ratio that already contains it, so a
            // nerf of 0.5 scales them by 0.25. eventSeconds later becomes class exp for explorers.
            eventSeconds = percentageDurationOfMapTotal * mapToUse.metrics.GetMetricValue(MetricType.events) * currentOfflineProgressPercentage * GetMapRewardsMult(mapToUse.mapLevel) * combatNerf;
            Exp = percentageDurationOfMapTotal * mapToUse.metrics.GetMetricValue(MetricType.exp) * currentOfflineProgressPercentage * GetMapRewardsMult(mapToUse.mapLevel) * combatNerf;
            kills = percentageDurationOfMapTotal * mapToUse.metrics.GetMetricValue(MetricType.kills) * currentOfflineProgressPercentage* GetMapRewardsMult(mapToUse.mapLevel) * combatNerf;
            // With a zero durationTotal the ratio becomes infinite, and times a zero metric that
            // gives NaN. 0.01 keeps the display and the later floors numeric; it still shows as
            // "0" kills.
            if (double.IsNaN(kills))
                kills = 0.01;

            // Whole completions only; the fraction is dropped, so 1.5 shows and counts as 1.
            int compsInt = Mathf.FloorToInt(completions);
            mapCompsAndKillsText.text = "You completed " + mapData.mapName + " " + compsInt.ToString() + " times and killed " + kills.ToString("n0") +" enemies";

            //Platinum Mullets
            int maxOffset = mapToUse.mapLevel * 10;
            // Platinum mullets are paid only for completions up to mapLevel × 10 in total. At
            // level 3 the cap is 30: with 27 previous and 5 new, only 3 are paid, and with 30 or
            // more previous none are paid.
            double platMulletsGained = 0;
            if (completionsPrevious + compsInt <= maxOffset)
                platMulletsGained = compsInt * mapToUse.CalculatePlatMulletCompletionReward(false);
            else if (completionsPrevious < maxOffset)
                platMulletsGained = (maxOffset - completionsPrevious) * mapToUse.CalculatePlatMulletCompletionReward(false);
            if (platMulletsGained >= 1)
            {
                Resource tempPlat = new Resource(ResourceType.platinumMullets, platMulletsGained);

                AddResourceToGains(tempPlat);
            }

            // Whole completions are added only after the cap check above, so that check sees the
            // count from before this span.
            mapToUse.metrics.UpdateMetric(MetricType.completions, compsInt);            
        }
        else
        {
            // Without explorers the map block is skipped, so Exp, eventSeconds, kills and
            // completions stay 0 for the steps below.
            mapCompsAndKillsText.text = "You had no explorers so no maps were completed nor enemies killed";
        }
        //Hero stuffs
        double partyRegExps = GM.heroManager.GetParty(Activities.explore).AverageRegularExpLevel();
        // Only the first ten heroes are handled: heroes past the tenth skip everything in this
        // loop, including countdowns and activity exp, not just the display.
        currentHero = 0;
        foreach (Hero h in GM.player.heroes)
        {
            if (currentHero < 10)
            {
                // Purchased time leaves hero countdowns untouched.
                if (!boughtTime) //We don't want to count heroes for boosted time
                    h.AdjustCountdowns(duration);
                heroImage[currentHero].gameObject.SetActive(true);
                heroImage[currentHero].sprite = Resources.Load<Sprite>("Avatars/" + h.avatar.ToString());
                heroActivityImage[currentHero].sprite = Resources.Load<Sprite>("Icons/Activities/" + h.activity.ToString());
                // Every handled hero earns activity exp for its activity; the returned value is
                // shown only for heroes who are not exploring.
                double lastExpGained = h.GainActivityExp(h.activity, duration, GM);
                if (h.activity == Activities.oozeCollecting)
                    h.GetActivityProgress(Activities.oozeCollecting).OozeCollecting(GM, h, duration);
                if (h.activity == Activities.explore)
                {
                    heroXpImage[currentHero].sprite = regXpIcon;
                    // The map Exp is split evenly across the party, then scaled by the party's
                    // average regular-exp level over this hero's level. With Exp 1000, 4 members,
                    // average 20 and level 10, the share is 250 × 2 = 500, so lower-level heroes
                    // get more.
                    double heroExps = (Exp / partySize) * (partyRegExps / h.level);
                    h.GainExp(heroExps, GM, false);
                    heroXpText[currentHero].text = DisplayConversions.ConvertNumberForDisplay(h.lastExpAmountGained);
                    // Event seconds become class exp. ApplyClassXpToHero fills one level at a time
                    // and returns half of the overflow, so the loop ends once that halved
                    // remainder is used up.
                    double gainedClassExp = eventSeconds;
                    while (gainedClassExp > 0)
                        gainedClassExp = ApplyClassXpToHero(h, gainedClassExp);
                    //Combat skills
                    double gainedCombatExp = 0;
                    // Each equipped skill with a nonzero id gains offline exp from duration, its
                    // data and its cast percentage.
                    foreach (EquippedSkillHolder skillEq in h.combatSkills)
                    {
                        if (skillEq.skill != null)
                        {
                            if (skillEq.skill.id != 0)
                            {
                                SkillData skDat = GM.skillDB.GetSkillData(skillEq.skill.id);
                                gainedCombatExp += skillEq.skill.GainOfflineExp(duration, skDat, GM, skillEq.castPercentage);
                            }

                        }
                    }
                }
                else
                {
                    // Non-explorers show their activity exp with the activity icon.
                    heroXpImage[currentHero].sprite = activtyXpIcon;
                    heroXpText[currentHero].text = DisplayConversions.ConvertNumberForDisplay(lastExpGained);
                }
                currentHero++;
            }
        }

        //hide empty important ones
        for (int i = currentHero; i < 10; i++)
        {
            // Slots past the last hero shown are hidden.
            heroImage[i].gameObject.SetActive(false);
        }
        // Counts heroes beyond the ten shown, including those that were skipped.
        if (GM.player.heroes.Count > 10)
        {
            additionalHeroText.text = (GM.player.heroes.Count - 10).ToString() + " heroes not shown";
        }
        else
        {
            additionalHeroText.text = "";
        }
        // The drop-rate multiplier is read once and passed to every drop table below.
        double resToolsMult = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.dropRate, GM).calcMultValue;
        //equipment stuffs
        List<EnemyData> enemiesGainedFrom = new List<EnemyData>();
        // Empty when there was no party, so the per-enemy loop does nothing.
        if (mapData != null)
            enemiesGainedFrom = GM.enemyDB.BuildEnemyDataListForMap(mapData.enemiesEncountered);
        int uniqueEnemies = enemiesGainedFrom.Count;
        int roughKillsPerEnemy = 0;
        // Kills are shared evenly between the distinct enemy types and floored: 1000 kills over 3
        // types gives 333 each.
        if (mapData != null)
            roughKillsPerEnemy = Convert.ToInt32(Math.Floor(kills / uniqueEnemies));
        List<Drop> drops = new List<Drop>();
        foreach (EnemyData ena in enemiesGainedFrom)
        {
            List<Drop> droppedFromOneType = new List<Drop>();
            // Each enemy type rolls its table once for its whole kill share.
            droppedFromOneType = ena.dropTable.DetermineMassDrops(resToolsMult, roughKillsPerEnemy);
            foreach (Drop thing in droppedFromOneType)
                drops.Add(thing);
        }

        List<Drop> iDrops = new List<Drop>();
        // Consumable drops are rolled from the total floored kills for the map.
        if (mapData != null)
            iDrops = mapData.GetMassBattlesConsumableDrops(Convert.ToInt32(Math.Floor(kills)), resToolsMult);
        foreach (Drop d in iDrops)
        {           
             // Only item id and quantity carry over; the other two arguments are fixed.
             drops.Add(new Drop(d.itemID, 0d, d.quantity,false));
        }

        int numberBosses = 0;
        // Boss rolls are fractional completions times waves, floored and capped at 200: 1.5
        // completions × 10 waves gives 15 rolls.
        if (mapData != null)
            numberBosses = Mathf.FloorToInt(completions * mapData.waves);
        if (numberBosses > 200)
            numberBosses = 200;
        for (int i = 0; i < numberBosses; i++)
        {
            // Each boss rolls the map's equipment table independently.
            List<Drop> bossDrops = mapData.equipmentDroptable.DetermineDrops(resToolsMult);
            foreach (Drop d in bossDrops)
                drops.Add(d);
        }

        //Now go thru drops and get them added
        foreach (Drop drop in drops)
        {
            // Zero-quantity drops are skipped. The item type decides the bag, and anything neither
            // consumable nor material counts as equipment.
            if (drop.quantity > 0)
            {
                ItemData idat = GM.inventoryScript.GetItemData(drop.itemID);
                if (idat.type == ItemType.consumable)
                    items = AddItemToRewardsBag(items, new Item(drop.itemID, drop.quantity));
                else if (idat.type == ItemType.material)
                    mats = AddItemToRewardsBag(mats, new Item(drop.itemID, drop.quantity));
                else
                {
                    // Equipment is built as one item per drop, whatever the drop's quantity.
                    Item newItem = new Item(drop.itemID, GM, GM.exploreManager.inventoryScript, 1, 1f, 0, 1);
                    equips.Add(newItem);
                }
            }
        }

        // Counted before the bags are cleared, for the overflow text.
        int itemDropSize = (equips.Count + items.Count + mats.Count);
        // i2 is shared by the three loops, so equipment fills the 52 display slots first, then
        // consumables, then materials. Every item is added to the inventory whether or not it gets
        // a slot.
        int i2 = 0;
        foreach (Item item in equips)
        {
            if (i2 < 52)
            {                    
                ItemData idat = GM.inventoryScript.GetItemData(item.id);                    
                equipmentImage[i2].gameObject.SetActive(true);
                equipmentImage[i2].sprite = idat.image;
                // Equipment slots show no count.
                equipmentImage[i2].GetComponentInChildren<TextMeshProUGUI>().text = "";
                i2++;
            }
            GM.exploreManager.inventoryScript.AddItem(item, false, Feature.explore, true);
        }
        // Each bag is emptied once its items are in the inventory.
        equips.Clear();
        foreach (Item item in items)
        {
            if (i2 < 52)
            {                    
                ItemData idat = GM.inventoryScript.GetItemData(item.id);                    
                equipmentImage[i2].gameObject.SetActive(true);
                equipmentImage[i2].sprite = idat.image;
                equipmentImage[i2].GetComponentInChildren<TextMeshProUGUI>().text = item.quantity.ToString("n0");
                i2++;
            }
            GM.exploreManager.inventoryScript.AddItem(item, false, Feature.explore);
        }
        items.Clear();            
        foreach (Item item in mats)
        {
            if (i2 < 52)
            {                    
                ItemData idat = GM.inventoryScript.GetItemData(item.id);
                equipmentImage[i2].gameObject.SetActive(true);
                equipmentImage[i2].sprite = idat.image;
                equipmentImage[i2].GetComponentInChildren<TextMeshProUGUI>().text = item.quantity.ToString("n0");
                i2++;
            }
            GM.exploreManager.inventoryScript.AddItem(item, false, Feature.explore, false);//dont skip counting mats
        }
        mats.Clear();
        // Display slots not used by this summary are hidden.
        for (int i = i2; i < 52; i++)
        {
            equipmentImage[i].gameObject.SetActive(false);
        }
        // The overflow counts bag entries, not units: stacked items count once.
        if (itemDropSize > 52)
            additionalitemsText.text = "+" + (itemDropSize - 52).ToString() + " items not shown";
        else
            additionalitemsText.text = "";

        //Building Stuff
        //Fortress
        if (GM.player.GetFeature(Feature.fortress).unlocked == true)
        {
            // Shown first and hidden further down if nothing was underway or finished.
            fortressFeature.gameObject.SetActive(true);
            // Counts upgrades and constructions. A finished upgrade stays counted, while a
            // finished construction is taken back off.
            int buildUpgradeUnderway = 0;
            // Ends as the smallest build time left over by any unlocked building, and becomes the
            // current foreman's training time.
            float queueTimeUsed = duration;
            foreach (Building building in GM.player.buildings)
            {
                if (building.unlocked)
                {
                    // Each building gets the full span independently; build and gather times are
                    // tracked apart.
                    float effectiveBuildDuration = duration;
                    float effectiveGatherDuration = duration;
                    BuildingData bd = GM.fortress.GetBuildingData(building.id);
                    //Determine Speed Bonuses
                    effectiveBuildDuration *= (float)GM.fortress.overallBuildSpeedBonusMult;
                    effectiveGatherDuration *= (float)GM.fortress.overallGatherSpeedBonusMult;

                    if (building.isUpgradingNow == true)
                    {
                        buildUpgradeUnderway++;
                        // Not enough time: the remaining build time shrinks and no build time is
                        // left over.
                        if (effectiveBuildDuration < building.buildTimeToGo)
                        {
                            building.buildTimeToGo = building.buildTimeToGo - effectiveBuildDuration;
                            effectiveBuildDuration = 0;
                        }
                        else
                        {
                            // The upgrade finishes, and its leftover time goes to the next queued
                            // build.
                            effectiveBuildDuration = effectiveBuildDuration - building.buildTimeToGo;
                            building.buildTimeToGo = 0;
                            buildingsCompleted++;
                            DetermineBuildQueueConstruction(building, effectiveBuildDuration);
                        }
                    }
                    else if (building.underConstruction == true)
                    {
                        buildUpgradeUnderway++;
                        if (effectiveBuildDuration < building.buildTimeToGo)
                        {
                            building.buildTimeToGo = building.buildTimeToGo - effectiveBuildDuration;
                            effectiveBuildDuration = 0;
                        }
                        else
                        {
                            effectiveBuildDuration = effectiveBuildDuration - building.buildTimeToGo;
                            building.buildTimeToGo = 0;                            
                            buildingsCompleted++;
                            buildUpgradeUnderway--;
                            // The building is finished both on itself and through the fortress;
                            // the queue is pulled only when the fortress call returns more than 0.
                            building.FinishConstruction();
                            if(GM.fortress.FinishConstruction(building) > 0)
                                DetermineBuildQueueConstruction(building, effectiveBuildDuration);
                        }
                    }

                    // Producers with a level above 0 turn gather time into production units: 5400
                    // seconds over a productionTime of 60 gives 90.
                    if (bd.buildingType == BuildingType.Producer)
                    {
                        if (effectiveGatherDuration > 0)
                        {
                            if (building.level > 0)
                            {
                                float currentProductionValue = (float)(effectiveGatherDuration / building.productionTime);
                                foreach (Resource res in building.ProcessOfflineGains(bd, GM, currentProductionValue))
                                {
                                    AddResourceToGains(res);
                                }
                            }
                        }

                    }
                    else if (building.id == 500)
                    {
                        // The building with id 500 turns time into workers. Each time its timer
                        // runs out, one worker is gained and the timer restarts from
                        // DetermineWorkerGainTime. With 100 seconds, 30 left and a 40 second
                        // interval, two workers are gained and 10 seconds remain on the timer.
                        double timer = effectiveGatherDuration;
                        while(timer > 0)
                        {
                            if (building.productionTimeLeft > timer)
                            {
                                building.productionTimeLeft -= timer;
                                timer = 0;
                            }
                            else
                            {
                                timer -= building.productionTimeLeft;
                                GM.player.GainNewWorker(GM);
                                building.productionTimeLeft = building.DetermineWorkerGainTime(GM, false);
                            }
                        }
                    }
                    // Tracks the smallest leftover build time seen so far.
                    if (effectiveBuildDuration < queueTimeUsed)
                    {
                        queueTimeUsed = effectiveBuildDuration;
                    }

                }
            }
            // buildingsCompleted also includes queued builds finished by
            // DetermineBuildQueueConstruction.
            fortressResults.text = buildUpgradeUnderway.ToString() + " underway\n" + buildingsCompleted.ToString() + " complete";
            if (buildUpgradeUnderway == 0 && buildingsCompleted == 0)
                fortressFeature.gameObject.SetActive(false);
            // The current foreman trains for queueTimeUsed. Others first pay down any pouting
            // cooldown and, if they are upgrading, train for the rest. With 100 seconds and a
            // cooldown of 30, the cooldown is cleared and 70 seconds go to training.
            foreach (Foreman foreman in GM.player.foremen)
            {
                if(foreman == GM.player.currentForeman)
                {
                    foreman.TrainingTick(queueTimeUsed, GM);
                }
                else if(foreman.poutingCooldown > duration)
                {
                    foreman.PoutingCooldownTick(duration);
                }
                else if (foreman.poutingCooldown > 0)
                {
                    // Cooldown shorter than the span: it is cleared, and the rest of the span is
                    // handed on to training.
                    float timeRemaining = duration - foreman.poutingCooldown;
                    foreman.PoutingCooldownTick(foreman.poutingCooldown);
                    if (foreman.currentlyUpgrading >= 0)
                    {
                        foreman.TrainingTick(timeRemaining, GM);
                    }
                }
                else if (foreman.currentlyUpgrading >= 0)
                {
                    foreman.TrainingTick(duration, GM);
                }

            }              
        }
        else
            fortressFeature.gameObject.SetActive(false);

        //Get Resources Gained assigned    
        int subSize = 0;
        // Pooled amounts below 0.5 are neither granted nor shown.
        foreach (Resource res in resourcesGained)
        {
            if (res.amount >= 0.5f)
            {
                GM.player.GainResource(res, GM);
                subSize++;
                // subSize counts shown entries from 1, so slots 0 to 16 are filled and the 18th or
                // later entry only raises the overflow count.
                if (subSize < 18)
                {
                    resGainedBoxes[subSize - 1].gameObject.SetActive(true);
                    resGainedImages[subSize - 1].gameObject.SetActive(true);
                    resGainedImages[subSize - 1].sprite = Resources.Load<Sprite>("Icons/Resources/" + res.type.ToString());
                    resGainedText[subSize - 1].text = DisplayConversions.ConvertNumberForDisplay(res.amount);
                }
            }
        }

        // Hides the unused slots of the 17.
        for (; subSize < 17; subSize++)
        {
            resGainedBoxes[subSize].gameObject.SetActive(false);
        }
        // Reports how many granted resources did not fit in the 17 slots.
        if (subSize > 17)
            additionalResourcesText.text = "+" + (subSize - 17).ToString() + " resources not shown";
        else
            additionalResourcesText.text = "";
        // Empties the pool; later summaries rebuild it in the order resources are first gained.
        resourcesGained.Clear();
        //tavern stuff
        Building tavern = GM.player.GetBuilding(10);
        // The building with id 10 acts as the tavern here; it is inactive at level 0.
        if (tavern.level > 0)
        {
            // The timer does not run out: the success bonus grows for the whole span and the panel
            // stays hidden.
            if (tavern.productionTimeLeft > duration)
            {
                GM.tavern.UpdateSuccessBonus(duration);
                tavern.productionTimeLeft -= duration;                
                tavernFeature.gameObject.SetActive(false);
            }
            else
            {
                // The roster refreshes once, however many intervals passed. The leftover is
                // reduced by repeated subtraction of the old remaining time, then taken off the
                // timer. With 100 seconds and 30 left, the leftover goes 70, 40, 10 and the timer
                // ends at 20.
                float trueDuration = duration - (float)tavern.productionTimeLeft;
                tavernFeature.gameObject.SetActive(true);
                // The success bonus counts only the time up to the refresh.
                GM.tavern.UpdateSuccessBonus((float)tavern.productionTimeLeft);
                GM.tavern.RefreshHeroesToHire();
                while (trueDuration > tavern.productionTimeLeft)
                    trueDuration -= (float)tavern.productionTimeLeft;
                tavern.productionTimeLeft -= trueDuration;
                tavernResults.text = GM.player.availableHeroes.Count + " new arrivals";
            }
                
        }
        else
            tavernFeature.gameObject.SetActive(false);

        if(GM.player.GetFeature(Feature.alchemy).unlocked == true)
        {
            alchemistFeature.gameObject.SetActive(true);
            // Vats advance by the full span before the exchange rate is ticked.
            GM.alchemyManager.UpdateVats(duration);
            float exchangeRateTimer = duration;
            int masterLoopBreaker = 0;
            // Each tick returns the time still to process. The loop stops after 61 ticks even if
            // time remains.
            while (exchangeRateTimer > 0)
            {
                exchangeRateTimer = GM.player.alchemist.ExchageRateUpdateTick(exchangeRateTimer, GM.alchemyManager.baseAlchemyExchRate);
                masterLoopBreaker++;
                if (masterLoopBreaker > 60)
                    break;
            }
            int stillConverting = 0;
            int notConverting = 0;
            // Only unlocked vats are counted as converting or idle.
            foreach(AlchemyVat vat in GM.player.alchemist.alchemyVats)
            {
                if(vat.unlocked == true)
                {
                    if (vat.converting == true)
                        stillConverting++;
                    else
                        notConverting++;
                }
            }
            alchemistResults.text = stillConverting + " converting\n" + notConverting + " idle";
            // Hidden when no vat is still converting, even if some are idle.
            if(stillConverting == 0)
                alchemistFeature.gameObject.SetActive(false);
        }
        else
            alchemistFeature.gameObject.SetActive(false);

        // The apothecary is gated on the alchemy feature and has no panel. The storage charge for
        // the span is spent from marketplace credits after distilling, brewing and worker pay.
        if (GM.player.GetFeature(Feature.alchemy).unlocked == true)
        {
            GM.player.apothecary.DecrementRestockTime(duration, GM);
            GM.apothecaryMgr.DistillStuff(duration);
            GM.apothecaryMgr.BrewStuff(duration);
            GM.apothecaryMgr.ProcessHeroWorkerCreditPay(duration);
            GM.player.GetResource(ResourceType.marketplaceCredits).Spend(GM.apothecaryMgr.CalculateStorageCharge(duration));
        }

        if (GM.player.GetFeature(Feature.bazaar).unlocked == true)
        {
            // Bazaar timers run with the manager's worker effect, then workers earn exp for the
            // span.
            GM.player.bazaar.DecrementTimers(duration, GM, GM.bazaarMgr.workerEffect);
            GM.bazaarMgr.AwardWorkerExp(duration);
        }

        // The blacksmith needs feature level 2 or higher, not just unlocked.
        if (GM.player.GetFeature(Feature.blacksmith).level >= 2)
        {
            blacksmithFeature.gameObject.SetActive(true);            
            int forgesStillWorking = 0;
            int forgesTicksCompleted = 0;
            // The number of forges processed comes from the forges feature level, which indexes
            // blacksmithForges directly.
            for (int i = 0; i < GM.player.GetFeature(Feature.blacksmithForges).level; i++)
            {
                float tempBothDurations = duration;
                if(GM.player.blacksmithForges[i].itemId != 0)
                {
                    forgesStillWorking++;
                    // MakeForgeProgress returns unused time, and each positive return counts as
                    // one finished item. The loop ends when the time is spent or when the forge
                    // and the crafting queue are both empty. A forge that starts empty is skipped
                    // even if items are queued.
                    while (tempBothDurations > 0)
                    {
                        tempBothDurations = GM.player.blacksmithForges[i].MakeForgeProgress(tempBothDurations, GM);
                        if (tempBothDurations > 0)
                            forgesTicksCompleted++;
                        if (GM.player.queuedCraftingItems.Count <= 0 && GM.player.blacksmithForges[i].itemId == 0)
                            tempBothDurations = 0;
                    }
                }
            }
            int queuedCraftingItems = GM.player.queuedCraftingItems.Count;
            blacksmithResults.text = forgesStillWorking.ToString() + " worked\n" + forgesTicksCompleted.ToString() + " complete\n" + queuedCraftingItems.ToString() + " queued";
            // Hidden only when no forge worked, nothing finished and nothing is queued.
            if(forgesStillWorking == 0 && forgesTicksCompleted == 0 && queuedCraftingItems == 0)
                blacksmithFeature.gameObject.SetActive(false);
        }
        else
            blacksmithFeature.gameObject.SetActive(false);

        if (GM.player.GetFeature(Feature.artifacts).unlocked == true)
        {
            artifactFeature.gameObject.SetActive(true);
            int chargingTrue = 0;
            int chargedTrue = 0;
            foreach (Artifact art in GM.player.artifacts)
            {
                if (art.charging == true)
                {
                    chargingTrue++;
                   // Only artifacts already charging gain charge; a true result is counted as
                   // upgrade ready.
                   if( art.GainCharge(duration, GM.artifactManager.chargeSpeedMult, GM))
                        chargedTrue++;
                   
                }
            }
            artifactResults.text = chargingTrue.ToString() + " charging\n"+ chargedTrue.ToString() + " upgrade ready";
        }
        else
            artifactFeature.gameObject.SetActive(false);

        if (GM.player.GetFeature(Feature.expedition).unlocked == true)
        {
            // The rejection timer ticks before teams advance.
            GM.expeditionManager.DecrementRejectionTimer(duration);
            expeditionFeature.gameObject.SetActive(true);
            int expeditionsCompleted = 0;
            int expeditionsActive = 0;
            int expeditionInactive = 0;
            foreach (ExpeditionTeam team in GM.player.expeditionTeams)
            {
                if (team.unlocked == true)
                {
                    if (team.expedition != null)
                    {
                        // Teams with no expedition, or one at level 0, count as idle.
                        if (team.expedition.level > 0)
                        {
                            // Speed is refreshed before the team moves, then the team advances
                            // through the slot that holds its expedition.
                            team.UpdateSpeed(GM);
                            ExpeditionSlot slot = GM.expeditionManager.GetSlotThatHasExped(team.expedition);
                            team.AdvanceExpedition(duration, slot);
                            // An expedition counts as complete once its remaining distance reaches
                            // 0 or less.
                            if (team.expedition.distanceRemaining <= 0)
                                expeditionsCompleted++;
                            else
                                expeditionsActive++;
                        }
                        else
                            expeditionInactive++;
                    }
                    else
                        expeditionInactive++;
                }
            }
            foreach(Expedition expedition in GM.player.availableExpeditions)
            {
                // Every offered expedition loses the span from its expiry timer here; nothing here
                // removes expired ones.
                expedition.timeUntilExpiration -= duration;
            }
            expeditionResults.text = expeditionsActive + " underway\n" + expeditionsCompleted + " complete\n" + expeditionInactive + " idle teams";

        }
        else
            expeditionFeature.gameObject.SetActive(false);

        if (GM.player.GetFeature(Feature.research).unlocked == true)
        {
            researchFeature.gameObject.SetActive(true);
            // Research advances in ticks of 300 seconds. Spans under 300 become one tick of the
            // whole span; otherwise the remainder is dropped, so 1000 seconds gives 3 ticks.
            float seconds = 300;
            int numTicksTotal = Convert.ToInt32(Math.Floor ((double)(duration / seconds)));
            if (numTicksTotal == 0)
            {
                seconds = duration;
                numTicksTotal = 1;
            }
            int researchUnderway = 0;
            int researchTeamsIdle = 0;
            foreach (ResearchTeam team in GM.player.researchTeams)
            {
                if (team.unlocked == true)
                {                   
                    // A team is idle with no research, a research id of 0, or no assigned
                    // resources.
                    if (team.research == null)
                        researchTeamsIdle++;
                    else if (team.research.id == 0)
                        researchTeamsIdle++;
                    else if (team.assignedResources.Count == 0)
                        researchTeamsIdle++;
                    else
                    {
                        researchUnderway++;
                        ResearchData rd = GM.researchDB.GetResearchData(team.research.id);
                        // Setting ii to numTicksTotal ends the loop early, once the research is at
                        // its max level or the team's resources have run out.
                        for(int ii = 0; ii < numTicksTotal; ii++)
                        {
                            if(team.research != null)
                            {
                                if (team.research.level == rd.maxLevel)
                                    ii = numTicksTotal;
                                else
                                {
                                    team.AdvanceResearch(seconds, rd, GM, GM.researchManager.overallSpeedMod, GM.researchManager.overallEfficiencyMod);
                                    if (team.assignedResources.Count == 0)
                                        ii = numTicksTotal;
                                }
                            }
                            
                        }                        
                    }
                        

                }
            }
            researchResults.text = researchUnderway + " underway\n" + researchTeamsIdle + " teams idle";
        }  
        else
        researchFeature.gameObject.SetActive(false);

        if (GM.player.GetFeature(Feature.library).unlocked == true)
        {
            libraryFeature.gameObject.SetActive(true);
            // The library manager advances by the span and reports how many chapters finished;
            // with none, the panel is hidden.
            int chaptersCompleted = GM.libraryManager.AdvanceLibraryProgress(duration);
            libraryResults.text = chaptersCompleted.ToString() + " chapters complete";
            if (chaptersCompleted == 0)
                libraryFeature.gameObject.SetActive(false);
        }   
        else
            libraryFeature.gameObject.SetActive(false);

        if (GM.player.GetFeature(Feature.garden).unlocked == true)
        {
            gardenFeature.gameObject.SetActive(true);
            int plantsGrowing = 0;
            int plantsEngineering = 0;
            int plantsReplanting = 0;
            int plantsTransitioning = 0;
            int plantsIdle = 0;
            foreach (GardenPlot plot in GM.player.garden.gardenPlots)
            {
                if (plot.unlocked == true)
                {
                    // A true result refreshes that plot's box in the garden UI, looked up by plot
                    // id.
                    if (plot.GrowOrEngineer(duration, GM))
                    {
                        GM.gardenMgr.gardenPlotBoxes[plot.id].SetNewPlotActivity();
                    }

                    // Each unlocked plot is tallied by its activity after it has advanced.
                    switch (plot.currentActivity)
                    {
                        case GardenPlotFunction.grow:
                            plantsGrowing++;
                            break;
                        case GardenPlotFunction.engineer:
                            plantsEngineering++;
                            break;
                        case GardenPlotFunction.replant:
                            plantsReplanting++;
                            break;
                        case GardenPlotFunction.transition:
                            plantsTransitioning++;
                            break;
                        case GardenPlotFunction.none:
                            plantsIdle++;
                            break;

                    }
                        
                }
            }
            // Only nonzero tallies are listed; the panel stays visible even when every tally is
            // zero.
            gardenResults.text = "";
            if (plantsGrowing > 0) 
                gardenResults.text = plantsGrowing.ToString() + " growing\n";
            if (plantsEngineering > 0)
                gardenResults.text += plantsEngineering.ToString() + " engineering\n";
            if (plantsReplanting > 0)
                gardenResults.text += plantsReplanting.ToString() + " replanting\n";
            if (plantsTransitioning > 0)
                gardenResults.text += plantsTransitioning.ToString() + " transitioning\n";
            if (plantsIdle > 0)
                gardenResults.text += plantsIdle.ToString() + " idle\n";
        }
        else
            gardenFeature.gameObject.SetActive(false);      

        //Dungeons
        foreach(Dungeon dungeon in GM.player.dungeons)
        {
            // Every dungeon cools down by the full span, whether or not the time was purchased.
            dungeon.CoolDown(duration);
        }
        //Faction gains
        GM.factionManager.GainFactionExp(duration);

        //Intervention
        GM.player.InterventionTime(duration, GM);
    }

    /// <summary>
    /// Merges a gain into the pool by resource type; a new type is appended as the passed object
    /// itself, so later merges change that object's amount.
    /// </summary>
    public void    AddResourceToGains(Resource gainedRes)

    {
        bool added = false;
        foreach (Resource res in resourcesGained)
        {
            if (res.type == gainedRes.type)
            {
                res.amount += gainedRes.amount;
                added = true;
            }
        }
        if (added == false)
        { 
            resourcesGained.Add(gainedRes);
        }
    }    

    /// <summary>
    /// Gives class exp up to the next level and returns half of any overflow for the caller to
    /// apply again. With expNext 100, exp 80 and 50 given, 20 is applied and (50 − 20) × 0.5 = 15
    /// is returned. The building with id 65 is passed along to GainClassExp.
    /// </summary>
    public double ApplyClassXpToHero(Hero hero, double amount)
    {    
        Building bardHall = GM.player.GetBuilding(65);
        double roomToNextLevel = hero.currentClass.expNext - hero.currentClass.exp;
        double leftOutExp = 0;
        if (amount > roomToNextLevel)
        {
            hero.currentClass.GainClassExp(roomToNextLevel, hero, bardHall, GM);
            leftOutExp = (amount - roomToNextLevel) * 0.5;
        }
        else
        {
            hero.currentClass.GainClassExp(amount, hero, bardHall, GM);
        }
        return leftOutExp;
    }

    /// <summary>
    /// After a build finishes, this pulls queued builds until one started has an id lower than the
    /// finished building. That build gets the leftover time: it returns 0 if the time ran out
    /// first, or the time left after finishing it. Started builds with a higher id, and nonpositive
    /// results, keep the loop pulling.
    /// </summary>
    public float DetermineBuildQueueConstruction(Building building, float effectiveBuildDuration)
    {
        while (GM.player.queuedBuilds.Count > 0)
        {
            int buildingNextInQueue = GM.fortress.StartConstructionFromQueue(true);
            if (buildingNextInQueue > 0)
            {
                if (buildingNextInQueue < building.id)
                {
                    Building bldng = GM.player.GetBuilding(buildingNextInQueue);
                    if (effectiveBuildDuration < bldng.buildTimeToGo)
                    {
                        bldng.buildTimeToGo = bldng.buildTimeToGo - effectiveBuildDuration;
                        return 0;
                    }
                    else
                    {
                        effectiveBuildDuration = effectiveBuildDuration - bldng.buildTimeToGo;
                        bldng.buildTimeToGo = 0;
                        buildingsCompleted++;
                        return effectiveBuildDuration;
                    }
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Estimates one completion's duration. After exactly one completion it is the best time × 3.5;
    /// otherwise (best + last) / 1.333, so best 300 and last 500 give about 600.
    /// </summary>
    public double DetermineMapCompletionDurationValue(Map mapToUse)
    {

        if (mapToUse.metrics.GetMetricValue(MetricType.completions) == 1d)
            //Make speed adjustment on first completion
            return mapToUse.metrics.GetMetricValue(MetricType.durationBest) * 3.5d;
        return (mapToUse.metrics.GetMetricValue(MetricType.durationBest) + mapToUse.metrics.GetMetricValue(MetricType.durationLast)) / 1.333d;
    }

    /// <summary>
    /// Compares the party's total combat levels with the combined level recorded for the map. At or
    /// above it the factor is 1; below it the ratio is squared, so 60 against 100 gives 0.36. No
    /// record gives 1.
    /// </summary>
    public double DeterminePartyCombatLevelNerf(Map mapToUse)
    {
        //Determine Combat Level Nerf
        Metric combatLevels = mapToUse.metrics.GetMetric(MetricType.combinedLevel);
        if (combatLevels.value == 0)
            return 1;
        double combatNerf = (GM.exploreManager.exploreParty.TotalCombatLevels() / combatLevels.value);
        if (combatNerf >= 1)
            return 1;
        else
            return Math.Pow(combatNerf, 2);
    }

    /// <summary>
    /// With no current map, this takes the last map in the player's maps with any completions, or
    /// else the level 1 area map. A map that is not overworld is swapped for the area map of its
    /// level. A level 1 or already completed map is kept. Otherwise lower levels are searched
    /// downward until one has completions or level 1 is reached.
    /// </summary>
    public Map FindMapUsedForGains  (Map currentMap)
    {
        if (currentMap == null)
        {
            foreach (Overworld map in GM.player.maps)
            {
                if (map.metrics.GetMetricValue(MetricType.completions) > 0)
                    currentMap = map;
            }
            if (currentMap == null)
                return GM.mapDB.FindAreaMap(1);
            else
                return currentMap;
        }
        if (currentMap.mapType != MapType.overworld)
            currentMap = GM.mapDB.FindAreaMap(currentMap.mapLevel);
        if (currentMap.mapLevel == 1)
                return currentMap;
        if (currentMap.metrics.GetMetricValue(MetricType.completions) > 0d)
            return currentMap;
        int searchingLevel = currentMap.mapLevel - 1;
        Map trueMap = null;
        while (trueMap == null)
        {
            Map testMap = GM.mapDB.FindAreaMap(searchingLevel);
            if (testMap.metrics.GetMetricValue(MetricType.completions) > 0)
                return testMap;
            if (testMap.mapLevel == 1)
                return testMap;
            searchingLevel--;
        }
        return trueMap;
    }

    /// <summary>
    /// Stacks the item onto every entry with the same id, or appends it; the same list is returned.
    /// </summary>
    public List<Item> AddItemToRewardsBag(List<Item> itemBag, Item item)
    {
        bool added = false;
        foreach (Item itemThing in itemBag)
        {
            if (itemThing.id == item.id)
            {
                itemThing.quantity += item.quantity;
                added = true;
            }
        }
        if (added == false)
        {
            itemBag.Add(item);
        }
        return itemBag;
    }

    /// <summary>
    /// Reward scale by map level: 0.25, 0.5, 0.75 and 0.9 for levels 1 to 4, and 1 for every other
    /// level.
    /// </summary>
    public double GetMapRewardsMult(int mapLevel)
    {
        if (mapLevel == 1)
            return 0.25d;
        if (mapLevel == 2)
            return 0.50d;
        if (mapLevel == 3)
            return 0.75d;
        if (mapLevel == 4)
            return 0.9d;
        return 1d;
    }
}
