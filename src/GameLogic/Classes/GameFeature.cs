/*
 * Tracks one game feature's unlock state, level, XP and assigned workers, and applies what its
 * levels and unlock trigger elsewhere. XP enters through GainXP, which scales the amount by the
 * global feature XP modifier, a building upgrade, hero talents and an optional party. It then
 * calls LevelUp once for each threshold crossed. LevelUp raises the next threshold and, depending
 * on the feature type, unlocks other features, research, factions, slots, plots or garden upgrades
 * with popups. Unlock sets the flag, runs setup for some types, and then always refreshes the menu
 * buttons.
 */
using System;

[Serializable]
public class GameFeature
{
    public Feature type;
    public bool unlocked;
    public int level;
    /// <summary>
    /// XP is cumulative across levels. XPforLastLevel and XPforNextLevel are the absolute totals at
    /// which the current level began and the next level is reached. For the blacksmith forges
    /// feature, LevelUp adds directly to XPforLastLevel.
    /// </summary>
    public double XP, XPforLastLevel, XPforNextLevel;
    public int assignedWorkers;

    /// <summary>
    /// The type constructor gives metrics an empty list. The parameterless loader constructor
    /// leaves it as the field initializer created it.
    /// </summary>
    public Metrics metrics = new Metrics();

    /// <summary>
    /// New features start locked at level 0 and need 1000 XP for level 1.
    /// </summary>
    public GameFeature(Feature type)
    {
        this.type = type;
        level = 0;
        XP = 0;
        XPforLastLevel = 0;
        XPforNextLevel = 1000d; //Cost of next level, first one is 1,000, and they get exponentially harder
        metrics.metrics = new System.Collections.Generic.List<Metric>();
    }

    public GameFeature()
    { //For saving from a save file

    }

    /// <summary>
    /// A worker is added only while the player has a free one. The header text is refreshed only
    /// when the count actually changes.
    /// </summary>
    public void AddWorker(GameManager GM)
    {
        if (GM.player.GetAvailableWorkers(GM) > 0)
        {
            assignedWorkers++;
            GM.UpdateWorkerHeaderText();
        }
    }

    /// <summary>
    /// Example: amount 100, feature XP modifier 1.1 plus a research paper effect of 0.1 gives 1.2.
    /// A talent bonus of 1.5 makes it 1.8, and a party effect of 2 adds 360 XP.
    /// </summary>
    public bool GainXP(double amount, GameManager GM, Party featureParty = null)
    { //Returns true if level up happens
        bool leveledUp = false; //we're going to pop this open repeatedly so things don't get crazy - make sure we let this false be recorded

        double mult = GM.player.GetModifier(GlobalModTypes.featureXP, GM).calcMultValue;
        // The effect of upgrade 4 on building 6 is added to the multiplier rather than multiplied
        // in, and only once that upgrade has a level.
        BuildingUpgrade researchPaper = GM.player.GetBuilding(6).GetBuildingUpgrade(4);
        if(researchPaper.level > 0)
        {
            mult += researchPaper.effectAmount;
        }
        // The talent bonus multiplies the combined modifier and research paper value.
        mult *= GetTalentXpBonus(GM);

        double partyMod;
        // With no party, or a party that is studying, the amount is not scaled by a party effect.
        // Any other activity uses the party's calculated effect.
        if(featureParty == null)
        {
            partyMod = 1;
        }
        else if(featureParty.activity == Activities.study)
        {
            partyMod = 1;
        }
        else
        {
            partyMod = featureParty.CalculatePartyEffect();
        }

        XP += (amount * mult * partyMod);
            
        // One large gain can cross several thresholds. Each LevelUp raises XPforNextLevel, so the
        // loop ends. The popup after the loop appears once and shows only the final level.
        while (XP >= XPforNextLevel)
        {
            LevelUp(GM);
            leveledUp = true;
        }

        if (leveledUp)
        { //Give a heads up that these features have gained a level
            GM.PopUpBox("The " + CustomFunctions.GetFeatureDisplayName(type) + " leveled up!  It is now level " + level.ToString() + "!", 2, GM.overviewGroup, 1.5f, "Icons/UI/exclamation");
        }

        return leveledUp;
    }

    /// <summary>
    /// The bonus starts at 1 and adds each hero's talent 108 value minus 1, so hero bonuses add
    /// together rather than multiply. For example, values of 1.2 and 1.1 give 1.3. Heroes on the
    /// feature's associated activity have the value recomputed through GetTalentBonus, and the
    /// others use the stored calculatedValue.
    /// </summary>
    public double GetTalentXpBonus(GameManager GM)
    {
        double bonus = 1;
        Activities assocActivity = CustomFunctions.GetActivityAssociatedWithFeature(type);
        foreach (Hero hero in GM.player.heroes)
        {
            if (hero.activity != assocActivity)
            { //No activity bonus gets 1/3rd of bookPile, so, scale it down to 1/3rd of what it would give there
                bonus += (hero.GetTalent(108).calculatedValue - 1);
            }
            else
            { //Hero is performing an activity ASSOCIATED to this feature, give them the full benefit
                bonus += (hero.GetTalent(108).GetTalentBonus(hero, false, 1, false) - 1);
            }
        }

        return bonus;
    }

    /// <summary>
    /// Each worker adds perWorkerBonus, shrinking 5% per worker. With 0.1 and three workers the sum
    /// is 0.1 + 0.095 + 0.09025 = 0.28525. At worker effectiveness 1 the result is 1.28525, and
    /// zero workers give exactly 1.
    /// </summary>
    public double GetWorkerBonus(double perWorkerBonus, GameManager GM)
    {
        double baseVal = 0;

        for (int x = 0; x < assignedWorkers; x++)
        {
            baseVal += perWorkerBonus;
            perWorkerBonus *= 0.95d;
        }

        return 1 + (baseVal * GM.player.GetModifier(GlobalModTypes.workerEffectiveness, GM).calcMultValue);
    }

    public void LevelUp(GameManager GM)
    {
        level++;
        XPforLastLevel = XPforNextLevel;
        // The level rises first, so the increment uses the new level. Level 0 to 1 moves the
        // threshold from 1000 to 2000, and level 1 to 2 adds about 2828, giving about 4828.
        // Feature types without a case below have no level-up effects.
        XPforNextLevel += Math.Pow(level, 1.5d) * 1000d;

        //Record what this feature is unlocking with each level:
        switch (type)
        {
            case Feature.alchemy:
                // Exact-level checks fire once, because LevelUp runs once for each level gained.
                if (level == 5)
                {
                    GM.player.alchemist.UnlockNextVat();
                    GM.PopUpBox("You have unlocked another alchemizer at the Alchemist!  Now you can turn more of crappy resources into other crappy resources!", 3, GM.marketplaceGroup, 2f, "Icons/UI/marketplace/alchemizer");
                }
                break;
            case Feature.apothecary:
                if (level == 5)
                {
                    GM.player.apothecary.UnlockNextDistiller(GM);
                    GM.PopUpBox("You have unlocked another distiller at the Apothecary!  Now you can make more of your consumables more or less garbage!", 3, GM.marketplaceGroup, 2f, "Icons/UI/apothecary/distiller");
                }
                else if (level == 7)
                {
                    GM.player.apothecary.UnlockNextBrewer(GM);
                    GM.PopUpBox("You have unlocked another brewer at the Apothecary!  Now you can brew more garbage consumables!", 3, GM.marketplaceGroup, 2f, "Icons/UI/apothecary/brew");
                }
                break;
            case Feature.artifacts:
                Faction artifactPopFaction;
                // The >= test and the unlocked check let a later artifact level-up unlock faction
                // 6 if factions were unlocked after level 10 had already passed. They also keep
                // the popup from repeating.
                if (level >= 10 && GM.player.GetFeature(Feature.factions).unlocked)
                {
                    artifactPopFaction = GM.player.GetFaction(6);
                    if (!artifactPopFaction.unlocked)
                    {
                        artifactPopFaction.Unlock();
                        GM.PopUpBox("A new faction has contacted you, they are interested in having you align with them!", 3, GM.artifactsGroup, 2f, "Icons/Factions/6");
                    }
                }

                break;
            case Feature.blacksmith:
                // Blacksmith levels 1, 2 and 4 each unlock another feature. Level 2 and level 4
                // both also unlock research 31.
                if (level == 1)
                { //Unlock upgrading at level 1
                    GM.player.GetFeature(Feature.upgrade).Unlock(GM, false);
                    GM.PopUpBox("You have unlocked upgrading at the Blacksmith!  Now you can make your trash equipment slightly less trash!", 3, GM.blacksmithGroup, 2f, "Icons/Buildings/Forge");
                }
                else if (level == 2)
                {
                    GM.player.GetFeature(Feature.craft).Unlock(GM, false);
                    GM.PopUpBox("You have unlocked crafting at the Blacksmith!  Now you can craft random crap!", 3, GM.blacksmithGroup, 2f, "Icons/Buildings/Forge");

                    GM.player.GetResearch(31).Unlock(GM);
                }
                else if (level == 4)
                {
                    GM.player.GetFeature(Feature.expedBlacksmith).Unlock(GM, false);
                    GM.PopUpBox("You can now undertake expeditions to old wells to find blacksmithing materials!", 3, GM.blacksmithGroup, 2f, "Icons/Buildings/Forge");

                    GM.player.GetResearch(31).Unlock(GM);
                }
                else if (level == 5 || level == 7 || level == 10)
                { //Increase your queue size - note, this is a triggered effect when you level up, not something that lets you ask for more crafts - that'll come later
                    // The forge queue size is held in the XPforLastLevel of the blacksmith forges
                    // feature, and it gains one at levels 5, 7 and 10.
                    GM.player.GetFeature(Feature.blacksmithForges).XPforLastLevel += 1;
                    GM.PopUpBox("You can now queue one additional craft at the blacksmith!", 3, GM.blacksmithGroup, 2f, "Icons/Buildings/Forge");
                }

                // These research unlocks wait for the research feature to be unlocked. Because of
                // the >= tests and unlocked checks, a later blacksmith level-up unlocks every
                // research whose level has already been passed, and each one only once.
                if (GM.player.GetFeature(Feature.research).unlocked)
                {
                    Research newResearch;
                    if (level >= 5)
                    {
                        newResearch = GM.player.GetResearch(112);
                        if (!newResearch.unlocked)
                        {
                            newResearch.Unlock(GM);
                            GM.PopUpBox("That blacksmith level just unlocked a new research!", 3, GM.blacksmithGroup, 2f, "Icons/UI/exclamation");
                        }
                    }
                    if (level >= 6)
                    {
                        newResearch = GM.player.GetResearch(22);
                        if (!newResearch.unlocked)
                        {
                            newResearch.Unlock(GM);
                            GM.PopUpBox("That blacksmith level just unlocked a new research!", 3, GM.blacksmithGroup, 2f, "Icons/UI/exclamation");
                        }
                    }
                    if (level >= 7)
                    {
                        newResearch = GM.player.GetResearch(23);
                        if (!newResearch.unlocked)
                        {
                            newResearch.Unlock(GM);
                            GM.PopUpBox("That blacksmith level just unlocked a new research!", 3, GM.blacksmithGroup, 2f, "Icons/UI/exclamation");
                        }
                    }
                }

                break;
            case Feature.blessings:
                Faction factionBlessPop;
                if (level == 5)
                {
                    // The available blessing slot feature uses its level as the number of offering
                    // slots.
                    GM.player.GetFeature(Feature.availableBlessingSlot).level++;
                    GM.PopUpBox("That blessing level just unlocked an new offering slot!", 3, GM.blessingsGroup, 2f, "Icons/Resources/blessing");
                }
                if (level >= 10 && GM.player.GetFeature(Feature.factions).unlocked)
                {
                    factionBlessPop = GM.player.GetFaction(9);
                    if (!factionBlessPop.unlocked)
                    {
                        factionBlessPop.Unlock();
                        GM.PopUpBox("A new faction has contacted you, they are interested in having you align with them!", 3, GM.blessingsGroup, 2f, "Icons/Factions/9");
                    }
                }
                break;
            case Feature.expedition:
                if (level == 4)
                {
                    GM.player.GetFeature(Feature.expedTreasure).Unlock(GM, false);
                    GM.PopUpBox("You can now undertake expeditions to find rare treasure!", 3, GM.expeditionGroup, 2f, "Icons/Expedition/treasure");
                }
                else if (level == 6)
                {
                    GM.player.GetFeature(Feature.expedParts).Unlock(GM, false);
                    GM.PopUpBox("You can now undertake expeditions to find airships parts in the back of random trucks!", 3, GM.expeditionGroup, 2f, "Icons/Expedition/airshipParts");
                }
                break;
            case Feature.fortress:
                Faction factionFortPop;
                // Research 44 follows the same rule as the blacksmith research: a later Fortress
                // level-up unlocks it once if it is still locked.
                if (level >= 5)
                {
                    Research newResearch = GM.player.GetResearch(44);
                    if (!newResearch.unlocked)
                    {
                        newResearch.Unlock(GM);
                        GM.PopUpBox("You gained a Fortress level and unlocked a new research!", 3, GM.fortressGroup, 2f, "Icons/Research/44");
                    }
                }
                if (level >= 10 && GM.player.GetFeature(Feature.factions).unlocked)
                {
                    factionFortPop = GM.player.GetFaction(3);
                    if (!factionFortPop.unlocked)
                    {
                        factionFortPop.Unlock();
                        GM.PopUpBox("A new faction has contacted you, they are interested in having you align with them!", 3, GM.fortressGroup, 2f, "Icons/Factions/3");
                    }
                }
                break;
            case Feature.garden:
                // Garden levels 2 to 4, 6 to 9 and 11 to 30 unlock a garden upgrade, and levels 5
                // and 10 unlock a plot instead. Level 1 and levels above 30 do neither.
                bool unlockSuccess = false;
                if (level >= 2 && level <= 4)
                {
                    unlockSuccess = true;
                }
                if (level >= 6 && level <= 9)
                {
                    unlockSuccess = true;
                }
                if (level >= 11 && level <= 30)
                {
                    unlockSuccess = true;
                }

                if (level == 5 || level == 10)
                { //Unlock a garden plot
                    GM.player.garden.UnlockNextPlot(GM);
                    GM.PopUpBox("That garden level unlocked another garden plot.  Go plant stuff!", 3, GM.gardenGroup, 2f, "Icons/UI/Garden/dirtPlot");
                }
                if (unlockSuccess)
                { //Unlock another garden upgrade
                    // The popup appears only when the returned id is greater than zero, and that
                    // id picks the icon.
                    int unlockedID = GM.player.garden.UnlockNextUpgrade(GM);
                    if (unlockedID > 0)
                    {
                        GM.PopUpBox("A new troll has found its way to the garden - go feed it!", 2, GM.gardenGroup, 2f, "Icons/Garden/" + unlockedID.ToString());
                    }
                }
                break;
            case Feature.library:
                if (level == 5)
                {
                    GM.player.GetFeature(Feature.expedTomb).Unlock(GM, false);
                    GM.PopUpBox("You can now undertake expeditions to old tombs in hopes you can find some good stuff!", 3, GM.libraryGroup, 2f, "Icons/Expedition/tomb");
                }
                break;
        }
    }
    
    /// <summary>
    /// The count stops at zero, and the header is refreshed only when a worker is actually removed.
    /// </summary>
    public void RemoveWorker(GameManager GM)
    {
        if (assignedWorkers > 0)
        {
            assignedWorkers--;
            GM.UpdateWorkerHeaderText();
        }
    }

    /// <summary>
    /// Gives a fixed description for the listed types, and an empty string for any other type.
    /// </summary>
    public string ReturnDisplayDesc()
    {
        if (type == Feature.airships)
        {
            return "Sail contraptions through the sky that should not fly";
        }
        else if (type == Feature.artifacts)
        {
            return "Charge and upgrade artifacts that provide special powers";
        }
        else if (type == Feature.blacksmith)
        {
            return "Salvage, upgrade, and craft equipment";
        }
        else if (type == Feature.blessings)
        {
            return "Offer gifts to the OMEGA mullet in exchange for temporary boosts";
        }
        else if (type == Feature.craft)
        {
            return "Create crappy stuff that is slightly better than your crappy stuff";
        }
        else if (type == Feature.expedition)
        {
            return "Go on trips for a variety of loot";
        }
        else if (type == Feature.exploration)
        {
            return "Explore areas and clear them of monsters";
        }
        else if (type == Feature.fortress)
        {
            return "Construct and upgrade buildings";
        }
        else if (type == Feature.gather)
        {
            return "Gather resources and get rich";
        }
        else if (type == Feature.library)
        {
            return "Read stuff to learn how to be awesome";
        }
        else if (type == Feature.marketplace)
        {
            return "Buy your way to success";
        }
        else if (type == Feature.research)
        {
            return "Science your way to victory";
        }
        else if (type == Feature.upgrade)
        {
            return "Upgrade your crappy stuff to be less crappy";
        }
        else
        {
            return "";
        }
    }

    /// <summary>
    /// The marketplace type displays as Merchant, and any type not listed gives an empty string.
    /// </summary>
    public string ReturnDisplayName()
    {
        if (type == Feature.airships)
        {
            return "Airship";
        }
        else if (type == Feature.artifacts)
        {
            return "Artifacts";
        }
        else if (type == Feature.blacksmith)
        {
            return "Blacksmith";
        }
        else if (type == Feature.blessings)
        {
            return "Blessings";
        }
        else if (type == Feature.craft)
        {
            return "Crafting";
        }
        else if (type == Feature.expedition)
        {
            return "Expedition";
        }
        else if (type == Feature.exploration)
        {
            return "Exploration";
        }
        else if (type == Feature.fortress)
        {
            return "Fortress";
        }
        else if (type == Feature.gather)
        {
            return "Resource Gathering";
        }
        else if (type == Feature.library)
        {
            return "Library";
        }
        else if (type == Feature.marketplace)
        {
            return "Merchant";
        }
        else if (type == Feature.research)
        {
            return "Research";
        }
        else if (type == Feature.upgrade)
        {
            return "Upgrade Equipment";
        }
        else
        {
            return "";
        }
    }

    /// <summary>
    /// A repeat call returns early unless reunlockAllowed is true. When it is true, the type's
    /// setup below runs again. LevelUp passes false, so its unlocks never repeat that setup.
    /// </summary>
    public void Unlock(GameManager GM, bool reunlockAllowed = false)
    {
        if(unlocked && !reunlockAllowed)
        {//We've already unlocked this - no sense in doing it again
            return;
        }
        unlocked = true;
        switch(type)
        {
            case Feature.activities:
                GM.GeneratePlotBox(18, true, false, false);
                break;
            case Feature.autoExploreBagDeposit:
                level = 1;
                XPforLastLevel = 0; //Allow leveling into level 2, which should be the complete version
                break;
            case Feature.autoSalvage:
                level = 1;
                XPforLastLevel = 0; //Allow leveling into level 2, which should be the complete version
                break;
            case Feature.bazaar: //Stock, trades and the marketplace's stall, as a load sets them up (GameManager.SetupOnStartUp)
                GM.player.bazaar.UnlockBazaar(GM);
                GM.bazaarMgr.SetupOnStartup();
                GM.marketplaceManager.SetupOnStartup();
                break;
            // Besides the plot box, infinity portal 1 is marked unlocked directly in the map
            // database.
            case Feature.infinityPortals:
                GM.GeneratePlotBox(54, true, false, true);
                GM.mapDB.FindInfinityPortal(1).unlocked = true;
                break;
            case Feature.combatHelpers:
                level = 1; //The first helper slot; each further permanent talent adds one, up to 4 (TalentManager.UpgradeSelectedTalent)
                break;
            case Feature.equipment:
                GM.GeneratePlotBox(29, true, false, false);
                break;
            case Feature.expedLair:
                GM.GeneratePlotBox(19, true, false, true);
                break;
            case Feature.exploreBagAutoRefill:
                level = 1;
                XPforLastLevel = 0; //Allow leveling into level 2, which should be the complete version
                break;
            case Feature.factions:
                GM.GeneratePlotBox(23, true, false, false);
                break;
            case Feature.interventions:
                GM.GeneratePlotBox(38, true, false, true);
                break;
            case Feature.inventory:
                GM.GeneratePlotBox(35, true, false, false);
                break;
            case Feature.particles:
                GM.GeneratePlotBox(42, true, false, true);
                break;
            case Feature.queuedBuilds:
                // Shows the foreman's queued builds box and refreshes the build crews so the new
                // option appears.
                GM.fortress.foremanQueuedBuildsBox.gameObject.SetActive(true);
                GM.fortress.UpdateBuildCrews();
                break;
            case Feature.resources:
                GM.GeneratePlotBox(43, true, false, true);
                break;
            case Feature.talents:
                GM.GeneratePlotBox(33, true, false, false);
                break;
            case Feature.workers:
                GM.GeneratePlotBox(41, true, false, true);
                break;
        }
        // Runs for every successful unlock, including types that have no case above.
        GM.menuController.CheckButtonUnlocks();
    }
}
