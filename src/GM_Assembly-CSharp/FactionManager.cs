/*
 * Runs the player's faction system. SetUpFactions fills factionData with the fixed definitions for
 * ids 1 to 10 and gives the player a Faction record for any id they lack. GainFactionExp feeds
 * play time into the joined faction. Membership is shared state made of
 * GM.player.currentFactionID, currentFaction and currentFactionData, which ChangeFaction sets
 * after charging a join fee that grows each time that faction is rejoined. ShowFactionPanel
 * redraws the joined faction and the unlocked faction list, and UpdateSelectedFaction previews a
 * clicked faction and decides whether joining is allowed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;

public class FactionManager : MonoBehaviour
{
    /// <summary>
    /// Every method reaches the player, pop-ups, tooltips and UI groups through this reference, so
    /// it has to be assigned before any of them runs.
    /// </summary>
    public GameManager GM;
    /// <summary>
    /// Definitions are looked up by id through GetFactionData, which returns the first matching
    /// entry, so an id added twice resolves to the earlier copy.
    /// </summary>
    public List<FactionData> factionData;
    public GameObject factionPanel;
    public Image factionIcon;
    public TMPro.TextMeshProUGUI noFactionLabel;
    /// <summary>
    /// Set only by UpdateSelectedFaction together with selectedFactionData. ChangeFaction reads
    /// both, so a faction must be selected in the panel before joining.
    /// </summary>
    public Faction selectedFaction;
    public FactionData selectedFactionData;

    /// <summary>
    /// Record and definition of the joined faction. ChangeFaction replaces both together, and the
    /// displays assume they describe the same id as GM.player.currentFactionID.
    /// </summary>
    public Faction currentFaction;
    public FactionData currentFactionData;

    [Header("Current Faction Box")]
    public Image curFactionImage;
    public TMPro.TextMeshProUGUI curFactionName;
    public Transform curBenefitBox;
    /// <summary>
    /// UpdateCurrentFaction writes benefit slots 0 to 4, so this array and curBenefitText need at
    /// least five entries in matching order.
    /// </summary>
    public Image[] curBenefitImage;
    public TMPro.TextMeshProUGUI[] curBenefitText;

    public Transform curDrawbackBox;
    /// <summary>
    /// Drawback slots 0 to 2 are always written for a joined faction, so this array and
    /// curDrawbackText need at least three entries.
    /// </summary>
    public Image[] curDrawbackImage;
    public TMPro.TextMeshProUGUI[] curDrawbackText;

    public TMPro.TextMeshProUGUI curFactionLevelText;
    public Slider curFactionExpBar;
    public Transform curFactionLevelBG;

    [Header("Selected Faction Box")]
    public Transform selectedFactionBox;
    public Image newFactionImage;
    public TMPro.TextMeshProUGUI newFactionName;
    public TMPro.TextMeshProUGUI newFactionDesc;
    /// <summary>
    /// The preview box uses the same layout as the current box: five benefit slots here and in
    /// newBenefitText, and three drawback slots below.
    /// </summary>
    public Image[] newBenefitImage;
    public TMPro.TextMeshProUGUI[] newBenefitText;

    public Image[] newDrawbackImage;
    public TMPro.TextMeshProUGUI[] newDrawbackText;

    public TMPro.TextMeshProUGUI newFactionLevelText;
    public Slider newFactionExpBar;
    public InventorySlot joinFeeResBox;
    public Button changeFaction;

    [Header("Available Faction Panel")]
    public Transform availableFactionsPanel;
    /// <summary>
    /// Slot i shows faction id i + 1, so the array order decides which icon position belongs to
    /// which faction; ten entries cover every defined id.
    /// </summary>
    public Image[] availableFactionImages;

    /// <summary>
    /// Shown in benefit slots that the faction's level has not yet revealed.
    /// </summary>
    public Sprite questionMark;
    // Start is called before the first frame update
    void Start()
    {
        // This replaces the list, which drops any definitions added before it, so SetUpFactions
        // has to run after Start.
        factionData = new List<FactionData>();
    }


    /// <summary>
    /// Joins the faction last chosen through UpdateSelectedFaction and charges its fee. If the
    /// player cannot pay, only a pop-up appears and no faction state changes.
    /// </summary>
    public void ChangeFaction()
    {
        // The fee is the base cost times (timesJoined + 1). Comb Conglomerate's 10000 mullets
        // costs 10000 on the first join and 30000 after two earlier joins. UpdateSelectedFaction
        // displays the same formula.
        Resource price = new Resource(selectedFactionData.joinCost.type, selectedFactionData.joinCost.amount * (selectedFaction.timesJoined+1));
        if(GM.player.CanAffordResource(price))
        {
            GM.player.SpendResource(price.type, price.amount);
            // This is incremented only after payment, so the next join of this faction costs one
            // more multiple of the base cost.
            selectedFaction.timesJoined++;
            
            // The player's ID is set first, and currentFactionData is then looked up by that ID so
            // the two stay in step.
            GM.player.currentFactionID = selectedFaction.id;
            currentFaction = selectedFaction;
            currentFactionData = GetFactionData(GM.player.currentFactionID);
            // Redraws the panel and the header so the new membership shows immediately.
            // ShowFactionPanel also disables the change button and hides the preview until another
            // faction is clicked.
            ShowFactionPanel();
            ShowFactionOnHeader();
        }
        else
        {
            // The pop-up goes to the faction group with a 3 and 1f passed through, and the
            // selection stays as it was so the player can try again.
            GM.PopUpBox("You can't afford the join cost for that faction, ye dolt!  " + RandomGenerators.GetRejection(), 3, GM.factionGroup, 1f, "Icons/UI/exclamation");
        }
        
    }

    //This function gains exp for the current faction, and takes in +1 faction loyalty mod into consideration
    public void GainFactionExp(float duration)
    {
        // ID 0 means no faction, so no experience is gained, but the hoarder unlock check below
        // still runs on every call.
        if(GM.player.currentFactionID != 0)
        {
            // The multiplier starts at 1, and each hero adds how far its factionXP percent value
            // is from 1. Heroes at exactly 1 add nothing. Heroes at 1.1 and 1.2 give 1 + 0.1 + 0.2
            // = 1.3, while a hero at 0.9 lowers it by 0.1.
            float mod = 1f;
            foreach (Hero hero in GM.player.heroes)
            {
                float amplify = (float)hero.GetPropertyValue(GlobalModTypes.factionXP, ModType.percent);
                if(amplify != 1f)
                {
                    mod += amplify - 1f;
                }
                
            }

            // The scaled duration is divided by 360 before it reaches GainExp. A duration of 36
            // with a multiplier of 1.3 becomes 46.8, and 0.13 is passed on.
            duration *= mod;

            // GainExp also receives the definition and GM. The pleased pop-up appears only when it
            // returns true.
            if (currentFaction.GainExp(duration/360f, currentFactionData, GM))
            {
                GM.PopUpBox(currentFactionData.factionName + " is very pleased with you and increased the benefit you receive from your alliance with them.", 2, GM.overviewGroup, 2f, "Icons/UI/exclamation");
            }

        }


        //Checking if the hoarders faction should unlock
        if(!GM.player.GetFaction(4).unlocked)
        {
            // Faction 4 unlocks once the running game timer exceeds the seconds value returned for
            // these arguments. The unlocked check above keeps Unlock from being called again
            // afterwards.
            if(GM.player.gameTimer > CustomFunctions.ReturnTimeInSeconds(30,0,0,0))
            {
                // This assumes GetFaction(4) returns a record, which SetUpFactions provides by
                // adding one whenever it is missing.
                GM.player.GetFaction(4).Unlock();
            }
        }
    }

    public FactionData GetFactionData(int factionID)
    {
        // When no definition has the id (for example 0, meaning no faction), List.Find returns the
        // default value of FactionData. Callers therefore check the ID before reading fields.
        return factionData.Find(data => data.id == factionID);
    }

    public void HideFactionPanel()
    {
        // Only hides the panel. Selection and membership are left as they were.
        CustomFunctions.HideObject(factionPanel, 1f);
    }

    /// <summary>
    /// Builds the ten fixed definitions, ids 1 to 10, in order. For each, a new Faction record is
    /// created only if the player has none with that id, so existing records keep their level,
    /// experience and join count. Each call appends another copy of every definition, so it is
    /// meant to run once, after Start.
    /// </summary>
    public void SetUpFactions()
    {
        // Each definition pairs five benefits with five base amounts, and three drawbacks with
        // three base amounts, by index. The panel code reads benefits 0 to 4 and drawbacks 0 to 2,
        // so every definition must keep these counts. Benefit order is reveal order: index 1 at
        // level 3, index 2 at level 5, index 3 at level 7, index 4 at level 10.
        FactionData comb = new FactionData
        {
            id = 1,
            factionName = "Comb Conglomerate",
            description = "This faction is all about the luxurious golden, platinum, and dragon mullets and the pursuit of the same at all costs.",
            icon = Resources.Load<Sprite>("Icons/Factions/1"),
            expForFirstLevel = 240f,
            expMultPerLevel = 1.25f,
            joinCost = new Resource(ResourceType.mullets, 10000),

            benefits = new List<GlobalModTypes> { GlobalModTypes.mullets, GlobalModTypes.platMulletChance, GlobalModTypes.dragonMulletOnLevelUp, GlobalModTypes.ooze, GlobalModTypes.combatMullets },
            basebenefitAmounts = new List<double> { 0.025, 0.02, 1, 0.02, 0.04 },


            drawbacks = new List<GlobalModTypes> { GlobalModTypes.activityXP, GlobalModTypes.heroRarity, GlobalModTypes.ore },
            basedrawbackAmounts = new List<double> { 0.2, 0.2, 0.2 }
        };
        factionData.Add(comb);
        // GetFaction returns null for an id the player has no record of, and only then is a new
        // record built from this definition.
        if(GM.player.GetFaction(comb.id) == null)
        {
            GM.player.factions.Add(new Faction(comb));
        }
        

        FactionData smash = new FactionData
        {
            id = 2,
            factionName = "Smash Syndicate",
            description = "This faction wants to punch everyone in the face all the time.  Like, really bad.",
            icon = Resources.Load<Sprite>("Icons/Factions/2"),
            expForFirstLevel = 240f,
            expMultPerLevel = 1.25f,
            joinCost = new Resource(ResourceType.wood, 5000),

            benefits = new List<GlobalModTypes> { GlobalModTypes.damage, GlobalModTypes.skillCancelChance, GlobalModTypes.regAttackRecoverySpeed, GlobalModTypes.critChance, GlobalModTypes.critDamage },
            basebenefitAmounts = new List<double> { 0.025, 0.025, 0.025, 0.025, 0.025 },


            drawbacks = new List<GlobalModTypes> { GlobalModTypes.dropRate, GlobalModTypes.featureXP, GlobalModTypes.mullets },
            basedrawbackAmounts = new List<double> { 0.25, 0.2, 0.25 }
        };
        factionData.Add(smash);
        if (GM.player.GetFaction(smash.id) == null)
        {
            GM.player.factions.Add(new Faction(smash));
        }

        FactionData laygo = new FactionData
        {
            id = 3,
            factionName = "Laygo League",
            description = "This faction really likes to build stuff, ideally using tiny modular plastic bricks and big instruction books.",
            icon = Resources.Load<Sprite>("Icons/Factions/3"),
            expForFirstLevel = 250f,
            expMultPerLevel = 1.3f,
            joinCost = new Resource(ResourceType.ore, 10000),

            benefits = new List<GlobalModTypes> { GlobalModTypes.buildSpeed, GlobalModTypes.buildEfficiency, GlobalModTypes.wood, GlobalModTypes.blueprints, GlobalModTypes.rareResourceAmount},
            basebenefitAmounts = new List<double> { 0.025, 0.02, 0.025, 0.02, 0.02 },


            drawbacks = new List<GlobalModTypes> { GlobalModTypes.workerGainTime, GlobalModTypes.xp, GlobalModTypes.formanLearnSpeed },
            basedrawbackAmounts = new List<double> { 0.25, 0.25, 0.25 }
        };
        factionData.Add(laygo);
        if (GM.player.GetFaction(laygo.id) == null)
        {
            GM.player.factions.Add(new Faction(laygo));
        }

        // This is the faction GainFactionExp unlocks after its timer check. Its icon stays hidden
        // in the available list until then.
        FactionData hoarders = new FactionData
        {
            id = 4,
            factionName = "Hoarder Federation",
            description = "This faction is all about getting more stuff.  They park their cars in the driveway because their garage is full of ooze and 8-track tapes.",
            icon = Resources.Load<Sprite>("Icons/Factions/4"),
            expForFirstLevel = 250f,
            expMultPerLevel = 1.3f,
            joinCost = new Resource(ResourceType.turds, 50),

            benefits = new List<GlobalModTypes> { GlobalModTypes.itemStackSize, GlobalModTypes.apothecaryIncreasedStock, GlobalModTypes.apothecaryStorgeSpace, GlobalModTypes.itemBoost, GlobalModTypes.dropRate },
            basebenefitAmounts = new List<double> { 0.025, 0.025, 0.025, 0.01, 0.02 },


            drawbacks = new List<GlobalModTypes> { GlobalModTypes.exploreBoost, GlobalModTypes.skillXP, GlobalModTypes.buildEfficiency },
            basedrawbackAmounts = new List<double> { 0.25, 0.25, 0.2 }
        };
        factionData.Add(hoarders);
        if (GM.player.GetFaction(hoarders.id) == null)
        {
            GM.player.factions.Add(new Faction(hoarders));
        }

        // The final benefit, GlobalModTypes.unlock with base amount 1, is revealed only at level
        // 10, like every fifth slot.
        FactionData crafters = new FactionData
        {
            id = 5,
            factionName = "Crafting Collective",
            description = "This faction believes that the only path to success against the Scientomologists is through crafting superior equipment.  Maybe they are right, but no matter what they can help you make studly gear.",
            icon = Resources.Load<Sprite>("Icons/Factions/5"),
            expForFirstLevel = 260f,
            expMultPerLevel = 1.35f,
            joinCost = new Resource(ResourceType.Kraptonite, 1000),

            benefits = new List<GlobalModTypes> { GlobalModTypes.rerollStatsBoost, GlobalModTypes.upgradeBoost, GlobalModTypes.blacksmithCosts, GlobalModTypes.blacksmithCraftRarity, GlobalModTypes.unlock },
            basebenefitAmounts = new List<double> { 0.025, 0.025, 0.025, 0.025, 1 },


            drawbacks = new List<GlobalModTypes> { GlobalModTypes.artifactChargeSpeed, GlobalModTypes.classXP, GlobalModTypes.buildSpeed },
            basedrawbackAmounts = new List<double> { 0.25, 0.25, 0.25 }
        };
        factionData.Add(crafters);
        if (GM.player.GetFaction(crafters.id) == null)
        {
            GM.player.factions.Add(new Faction(crafters));
        }

        // Several of its drawbacks are benefits of the Expedition Establishment defined next, and
        // its first benefit is a drawback of the Crafting Collective.
        FactionData artifactAlliance = new FactionData
        {
            id = 6,
            factionName = "Artifact Alliance",
            description = "This faction believes that the best way to take the fight to the Scientomologists is to collect and power up as many mighty artifacts as possible even if it means they have to stay home and not wander more often.",
            icon = Resources.Load<Sprite>("Icons/Factions/6"),
            expForFirstLevel = 270f,
            expMultPerLevel = 1.35f,
            joinCost = new Resource(ResourceType.gems, 10000),

            benefits = new List<GlobalModTypes> { GlobalModTypes.artifactChargeSpeed, GlobalModTypes.artifactUpgCost, GlobalModTypes.ore, GlobalModTypes.artifactBoost, GlobalModTypes.unlock },
            basebenefitAmounts = new List<double> { 0.025, 0.025, 0.025, 0.01, 1 },


            drawbacks = new List<GlobalModTypes> { GlobalModTypes.expedSpeed, GlobalModTypes.expedRewards, GlobalModTypes.expedCost },
            basedrawbackAmounts = new List<double> { 0.25, 0.25, 0.25 }
        };
        factionData.Add(artifactAlliance);
        if (GM.player.GetFaction(artifactAlliance.id) == null)
        {
            GM.player.factions.Add(new Faction(artifactAlliance));
        }


        // The joining fee here is map fragments rather than a common resource. Like every fee, it
        // multiplies with each rejoin.
        FactionData expedEstablishment = new FactionData
        {
            id = 7,
            factionName = "Expedition Establishment",
            description = "Wherever they may roam, there they are.  This faction is all about wandering the countryside to find treasure and powers that can be used in the fight against the Scientomologists.",
            icon = Resources.Load<Sprite>("Icons/Factions/7"),
            expForFirstLevel = 280f,
            expMultPerLevel = 1.4f,
            joinCost = new Resource(ResourceType.mapFragments, 500),

            benefits = new List<GlobalModTypes> { GlobalModTypes.expedSpeed, GlobalModTypes.expedMaxDistance, GlobalModTypes.expedRewards, GlobalModTypes.expedSuccess, GlobalModTypes.unlock },
            basebenefitAmounts = new List<double> { 0.025, 0.025, 0.025, 0.02, 1 },


            drawbacks = new List<GlobalModTypes> { GlobalModTypes.researchSpeed, GlobalModTypes.researchPower, GlobalModTypes.gems },
            basedrawbackAmounts = new List<double> { 0.25, 0.25, 0.25 }
        };
        factionData.Add(expedEstablishment);
        if (GM.player.GetFaction(expedEstablishment.id) == null)
        {
            GM.player.factions.Add(new Faction(expedEstablishment));
        }

        FactionData geniusGang = new FactionData
        {
            id = 8,
            factionName = "Genius Gang",
            description = "This faction cares only about the pursuit of scientific discoveries.  Eliminating the Scientomologists is a sidequest for them, and only becasue it would help them in their primary pursuit.",
            icon = Resources.Load<Sprite>("Icons/Factions/8"),
            expForFirstLevel = 290f,
            expMultPerLevel = 1.4f,
            joinCost = new Resource(ResourceType.runestones, 10000),

            benefits = new List<GlobalModTypes> { GlobalModTypes.researchSpeed, GlobalModTypes.researchEfficiency, GlobalModTypes.workerEffectiveness, GlobalModTypes.gems, GlobalModTypes.unlock },
            basebenefitAmounts = new List<double> { 0.025, 0.02, 0.025, 0.02, 1 },


            drawbacks = new List<GlobalModTypes> { GlobalModTypes.blessingBoost, GlobalModTypes.blessingDuration, GlobalModTypes.alchConvertSpeed },
            basedrawbackAmounts = new List<double> { 0.25, 0.25, 0.25 }
        };
        factionData.Add(geniusGang);
        if (GM.player.GetFaction(geniusGang.id) == null)
        {
            GM.player.factions.Add(new Faction(geniusGang));
        }

        FactionData blessers = new FactionData
        {
            id = 9,
            factionName = "Band of Blessers",
            description = "This faction worships the OMEGA MULLET and believes that its blessings are the key to winning the war against the Scientomologists.  Everything else is secondary.",
            icon = Resources.Load<Sprite>("Icons/Factions/9"),
            expForFirstLevel = 300f,
            expMultPerLevel = 1.4f,
            joinCost = new Resource(ResourceType.ore, 10000),

            benefits = new List<GlobalModTypes> { GlobalModTypes.blessingDuration, GlobalModTypes.blessingCostRedux, GlobalModTypes.featureXP, GlobalModTypes.runestones, GlobalModTypes.blessingBoost },
            basebenefitAmounts = new List<double> { 0.025, 0.025, 0.02, 0.02, 0.01 },


            drawbacks = new List<GlobalModTypes> { GlobalModTypes.studySpeed, GlobalModTypes.studyEffect, GlobalModTypes.damage },
            basedrawbackAmounts = new List<double> { 0.25, 0.25, 0.2 }
        };
        factionData.Add(blessers);
        if (GM.player.GetFaction(blessers.id) == null)
        {
            GM.player.factions.Add(new Faction(blessers));
        }

        // This is the highest id, so availableFactionImages needs ten entries for this faction to
        // appear in the list.
        FactionData defense = new FactionData
        {
            id = 10,
            factionName = "Shelter Society",
            description = "This faction strongly believes that the best defense is the best defense.  Survival is the most important thing to overcome the Scientomologists, so they say.",
            icon = Resources.Load<Sprite>("Icons/Factions/10"),
            expForFirstLevel = 240f,
            expMultPerLevel = 1.3f,
            joinCost = new Resource(ResourceType.possessedLogs, 100),

            benefits = new List<GlobalModTypes> { GlobalModTypes.defense, GlobalModTypes.spirit, GlobalModTypes.damageReduction, GlobalModTypes.skillDamageReduction, GlobalModTypes.deflectDamage },
            basebenefitAmounts = new List<double> { 0.025, 0.025, 0.02, 0.02, 0.01 },


            drawbacks = new List<GlobalModTypes> { GlobalModTypes.damage, GlobalModTypes.skillDamage, GlobalModTypes.itemBoost },
            basedrawbackAmounts = new List<double> { 0.25, 0.25, 0.25 }
        };
        factionData.Add(defense);
        if (GM.player.GetFaction(defense.id) == null)
        {
            GM.player.factions.Add(new Faction(defense));
        }

    }

    /// <summary>
    /// Draws the header icon. It is hidden until the factions feature is unlocked. After that it
    /// shows either the joined faction's icon and tooltip, or an empty sprite, the no-faction label
    /// and a fallback tooltip.
    /// </summary>
    public void ShowFactionOnHeader()
    {
        if(!GM.player.GetFeature(Feature.factions).unlocked)
        {
            factionIcon.gameObject.SetActive(false);
            return;
        }

        factionIcon.gameObject.SetActive(true);
        
           

        if(GM.player.currentFactionID != 0)
        {
            noFactionLabel.text = "";
            // Relies on currentFactionData already matching the nonzero ID, as ChangeFaction
            // arranges.
            factionIcon.sprite = currentFactionData.icon;
            // Tooltip text is stored under the GameObject name of the image it describes. Every
            // slot below uses this same pattern.
            GM.tooltipPopup.tooltips[factionIcon.name] = currentFactionData.factionName + "\n" + currentFactionData.description;
        }
        else
        {
            noFactionLabel.text = "No\nFaction\nSelected";
            factionIcon.sprite = GM.empty;
            GM.tooltipPopup.tooltips[factionIcon.name] = "You are not a member of any faction. Going rogue, I guess? That could be smart, but since this is you we're talking about, I'm guessing it is dumb.";
        }
    }

    /// <summary>
    /// Fills the current-faction box. With no faction, it clears the icon and name, hides the
    /// benefit, drawback, exp bar and level sections, and returns before any indexing into
    /// currentFactionData.
    /// </summary>
    public void UpdateCurrentFaction()
    {
        if(GM.player.currentFactionID == 0)
        {
            curFactionImage.sprite = GM.empty;
            curFactionName.text = "No Current Faction";
            curBenefitBox.gameObject.SetActive(false);
            curDrawbackBox.gameObject.SetActive(false);
            curFactionExpBar.gameObject.SetActive(false);
            curFactionLevelBG.gameObject.SetActive(false);
            return;
        }

        // From here on, both currentFactionData and currentFaction must be set for the joined ID.
        curFactionImage.sprite = currentFactionData.icon;
        curFactionName.text = currentFactionData.factionName;
        curBenefitBox.gameObject.SetActive(true);
        curDrawbackBox.gameObject.SetActive(true);

        //Showing Benefits - always just the first one
        curBenefitImage[0].sprite = CustomFunctions.GetGlobalModIcon(currentFactionData.benefits[0]);
        GM.tooltipPopup.tooltips[curBenefitImage[0].name] = CustomFunctions.GetGlobalModDescription(currentFactionData.benefits[0]);
        // Each shown value is the record's CalculateBenefitValue of the slot's base amount, so it
        // changes with the faction's stored progress. ConvertToXmultDisplay formats it with 2 as
        // its second argument.
        curBenefitText[0].text = DisplayConversions.ConvertToXmultDisplay(currentFaction.CalculateBenefitValue(currentFactionData.basebenefitAmounts[0]),2);

        //Now checking level of the current faction.  If its level 2 or below, set the rest to question marks
        //Show #2 if the faction level is at least level 3
        if (currentFaction.level > 2)
        {
            curBenefitImage[1].sprite = CustomFunctions.GetGlobalModIcon(currentFactionData.benefits[1]);
            GM.tooltipPopup.tooltips[curBenefitImage[1].name] = CustomFunctions.GetGlobalModDescription(currentFactionData.benefits[1]);
            curBenefitText[1].text = DisplayConversions.ConvertToXmultDisplay(currentFaction.CalculateBenefitValue(currentFactionData.basebenefitAmounts[1]), 2);
        }
        else
        {
            // Every locked branch resets the icon, tooltip and value text. This overwrites
            // whatever a higher-level faction left in the slot, so switching to a lower-level
            // faction shows question marks again.
            curBenefitImage[1].sprite = questionMark;
            GM.tooltipPopup.tooltips[curBenefitImage[1].name] = "Unlocked at level 3";
            curBenefitText[1].text = "";
        }

        //Show #3 if the faction level is at least level 5
        if (currentFaction.level > 4)
        {
            curBenefitImage[2].sprite = CustomFunctions.GetGlobalModIcon(currentFactionData.benefits[2]);
            GM.tooltipPopup.tooltips[curBenefitImage[2].name] = CustomFunctions.GetGlobalModDescription(currentFactionData.benefits[2]);
            //The comb faction shows no value for this benefit
            if (GM.player.currentFactionID == 1)
            {
                // For faction 1 the third slot is dragonMulletOnLevelUp with base amount 1, and
                // only its icon and tooltip are shown here. Every other faction shows its computed
                // value.
                curBenefitText[2].text = "";
            }
            else
            {
                curBenefitText[2].text = DisplayConversions.ConvertToXmultDisplay(currentFaction.CalculateBenefitValue(currentFactionData.basebenefitAmounts[2]), 2);
            }
        }
        else
        {
            curBenefitImage[2].sprite = questionMark;
            GM.tooltipPopup.tooltips[curBenefitImage[2].name] = "Unlocked at level 5";
            curBenefitText[2].text = "";
        }

        //Show #4 if the faction level is at least level 7
        if (currentFaction.level > 6)
        {
            curBenefitImage[3].sprite = CustomFunctions.GetGlobalModIcon(currentFactionData.benefits[3]);
            GM.tooltipPopup.tooltips[curBenefitImage[3].name] = CustomFunctions.GetGlobalModDescription(currentFactionData.benefits[3]);
            curBenefitText[3].text = DisplayConversions.ConvertToXmultDisplay(currentFaction.CalculateBenefitValue(currentFactionData.basebenefitAmounts[3]), 2);
        }
        else
        {
            curBenefitImage[3].sprite = questionMark;
            GM.tooltipPopup.tooltips[curBenefitImage[3].name] = "Unlocked at level 7";
            curBenefitText[3].text = "";
        }

        //Show #5 if the faction level is 10
        if (currentFaction.level >= 10)
        {
            // The fifth slot needs level 10 or higher. The earlier checks written as > 2, > 4 and
            // > 6 mean levels 3, 5 and 7.
            curBenefitImage[4].sprite = CustomFunctions.GetGlobalModIcon(currentFactionData.benefits[4]);
            GM.tooltipPopup.tooltips[curBenefitImage[4].name] = CustomFunctions.GetGlobalModDescription(currentFactionData.benefits[4]);
            curBenefitText[4].text = DisplayConversions.ConvertToXmultDisplay(currentFaction.CalculateBenefitValue(currentFactionData.basebenefitAmounts[4]), 2);
        }
        else
        {
            curBenefitImage[4].sprite = questionMark;
            GM.tooltipPopup.tooltips[curBenefitImage[4].name] = "Unlocked at level 10";
            curBenefitText[4].text = "";
        }

        //Now working on drawback
        curDrawbackBox.gameObject.SetActive(true);

        //Showing Drawbacks - always just the first 3
        curDrawbackImage[0].sprite = CustomFunctions.GetGlobalModIcon(currentFactionData.drawbacks[0]);
        GM.tooltipPopup.tooltips[curDrawbackImage[0].name] = CustomFunctions.GetGlobalModDescription(currentFactionData.drawbacks[0]);
        // Drawbacks are shown at every level, with no unlock gate. Their values come from
        // CalculateDrawbackValue rather than the benefit calculation.
        curDrawbackText[0].text = DisplayConversions.ConvertToXmultDisplay(currentFaction.CalculateDrawbackValue(currentFactionData.basedrawbackAmounts[0]), 2);

        curDrawbackImage[1].sprite = CustomFunctions.GetGlobalModIcon(currentFactionData.drawbacks[1]);
        GM.tooltipPopup.tooltips[curDrawbackImage[1].name] = CustomFunctions.GetGlobalModDescription(currentFactionData.drawbacks[1]);
        curDrawbackText[1].text = DisplayConversions.ConvertToXmultDisplay(currentFaction.CalculateDrawbackValue(currentFactionData.basedrawbackAmounts[1]), 2);

        curDrawbackImage[2].sprite = CustomFunctions.GetGlobalModIcon(currentFactionData.drawbacks[2]);
        GM.tooltipPopup.tooltips[curDrawbackImage[2].name] = CustomFunctions.GetGlobalModDescription(currentFactionData.drawbacks[2]);
        curDrawbackText[2].text = DisplayConversions.ConvertToXmultDisplay(currentFaction.CalculateDrawbackValue(currentFactionData.basedrawbackAmounts[2]), 2);



        //Exp bar and text level values
        curFactionExpBar.gameObject.SetActive(true);
        // SetExpBar receives the record's expLast, expNext and current exp, plus true, and draws
        // the bar's progress from them.
        CustomFunctions.SetExpBar(curFactionExpBar, currentFaction.expLast, currentFaction.expNext, currentFaction.exp, true);

        curFactionLevelBG.gameObject.SetActive(true);
        // The "n0" format prints the level as a whole number with group separators, for example
        // 1234 as 1,234 under an English culture.
        curFactionLevelText.text = currentFaction.level.ToString("n0");
    }

    /// <summary>
    /// Refreshes the whole panel and leaves nothing selected, so the player must click a faction,
    /// which calls UpdateSelectedFaction, before the change button works again.
    /// </summary>
    public void ShowFactionPanel()
    {
        //Set the current faction area
        UpdateCurrentFaction();
        //Update the list of available factions
        UpdateAvailableFactionList();
        //Set the change faction button to off
        changeFaction.interactable = false;
        //Hide the new faction selction panel
        selectedFactionBox.gameObject.SetActive(false);

    }

    public void UpdateAvailableFactionList()
    {
        // The counter starts at 1 and is incremented on every path, including both early
        // continues, so image index i always stays paired with faction id i + 1.
        int idCount = 1;
        foreach (Image image in availableFactionImages)
        {
            Faction faction = GM.player.GetFaction(idCount);
            
            // Hidden when the player has no record for the id, for example an image slot past the
            // ten defined factions.
            if(faction == null)
            {
                image.gameObject.SetActive(false);
                idCount++;
                continue;
            }

            // Locked factions stay hidden, so faction 4 appears only after GainFactionExp unlocks
            // it.
            if(!faction.unlocked)
            {
                image.gameObject.SetActive(false);
                idCount++;
                continue;
            }

            FactionData fData = GetFactionData(idCount);

            image.gameObject.SetActive(true);
            image.sprite = fData.icon;
            
            // The joined faction's button is disabled so it cannot be previewed or rejoined, and
            // its tooltip marks it as current. Every other unlocked faction stays clickable.
            if(idCount == currentFaction.id)
            {
                // This assumes each faction image carries a Button component on the same
                // GameObject.
                image.GetComponent<Button>().interactable = false;
                GM.tooltipPopup.tooltips[image.name] = fData.factionName + "\n\nTHIS IS YOUR CURRENT FACTION";
            }
            else
            {
                image.GetComponent<Button>().interactable = true;
                GM.tooltipPopup.tooltips[image.name] = fData.factionName;
            }

            idCount++;
        }
    }

    /// <summary>
    /// Fills the preview box for the clicked faction from its definition and the player's record
    /// for it. The change button's final state depends on whether the fee is affordable.
    /// </summary>
    public void UpdateSelectedFaction(int factionID)
    {
        //Turn the change faction button back on
        changeFaction.interactable = true;
        //set the selectedFaction vars
        selectedFactionData = GetFactionData(factionID);
        // Both the definition and the record must exist for factionID, because every line below
        // reads from them.
        Faction faction = GM.player.GetFaction(factionID);
        selectedFaction = faction;

        //Show the faction box stuff
        selectedFactionBox.gameObject.SetActive(true);

        //Update the faction image, the description text, and the name
        newFactionImage.sprite = selectedFactionData.icon;
        newFactionDesc.text = selectedFactionData.description;
        newFactionName.text = selectedFactionData.factionName;

        //Show Benefits - always just the first one
        newBenefitImage[0].sprite = CustomFunctions.GetGlobalModIcon(selectedFactionData.benefits[0]);
        GM.tooltipPopup.tooltips[newBenefitImage[0].name] = CustomFunctions.GetGlobalModDescription(selectedFactionData.benefits[0]);
        // Values are computed from this faction's own stored record, so a faction that was leveled
        // before and then left shows its current strength.
        newBenefitText[0].text = DisplayConversions.ConvertToXmultDisplay(faction.CalculateBenefitValue(selectedFactionData.basebenefitAmounts[0]), 2);

        //Now checking level of the new faction.  If its level 2 or below, set the rest to question marks
        if (faction.level >= 3)
        {
            // The thresholds here are written as >= 3, 5, 7 and 10. They match the current-faction
            // box.
            newBenefitImage[1].sprite = CustomFunctions.GetGlobalModIcon(selectedFactionData.benefits[1]);
            GM.tooltipPopup.tooltips[newBenefitImage[1].name] = CustomFunctions.GetGlobalModDescription(selectedFactionData.benefits[1]);
            newBenefitText[1].text = DisplayConversions.ConvertToXmultDisplay(faction.CalculateBenefitValue(selectedFactionData.basebenefitAmounts[1]), 2);
        }
        else
        {
            newBenefitImage[1].sprite = questionMark;
            GM.tooltipPopup.tooltips[newBenefitImage[1].name] = "Unlocked at level 3";
            newBenefitText[1].text = "";
        }

        if(faction.level >= 5)
        {
            newBenefitImage[2].sprite = CustomFunctions.GetGlobalModIcon(selectedFactionData.benefits[2]);
            GM.tooltipPopup.tooltips[newBenefitImage[2].name] = CustomFunctions.GetGlobalModDescription(selectedFactionData.benefits[2]);
            newBenefitText[2].text = DisplayConversions.ConvertToXmultDisplay(faction.CalculateBenefitValue(selectedFactionData.basebenefitAmounts[2]), 2);
        }
        else
        {
            newBenefitImage[2].sprite = questionMark;
            GM.tooltipPopup.tooltips[newBenefitImage[2].name] = "Unlocked at level 5";
            newBenefitText[2].text = "";
        }

        if(faction.level >= 7)
        {
            newBenefitImage[3].sprite = CustomFunctions.GetGlobalModIcon(selectedFactionData.benefits[3]);
            GM.tooltipPopup.tooltips[newBenefitImage[3].name] = CustomFunctions.GetGlobalModDescription(selectedFactionData.benefits[3]);
            newBenefitText[3].text = DisplayConversions.ConvertToXmultDisplay(faction.CalculateBenefitValue(selectedFactionData.basebenefitAmounts[3]), 2);
        }
        else
        {
            newBenefitImage[3].sprite = questionMark;
            GM.tooltipPopup.tooltips[newBenefitImage[3].name] = "Unlocked at level 7";
            newBenefitText[3].text = "";
        }

        if (faction.level >= 10)
        {
            newBenefitImage[4].sprite = CustomFunctions.GetGlobalModIcon(selectedFactionData.benefits[4]);
            GM.tooltipPopup.tooltips[newBenefitImage[4].name] = CustomFunctions.GetGlobalModDescription(selectedFactionData.benefits[4]);
            newBenefitText[4].text = DisplayConversions.ConvertToXmultDisplay(faction.CalculateBenefitValue(selectedFactionData.basebenefitAmounts[4]), 2);
        }
        else
        {
            newBenefitImage[4].sprite = questionMark;
            GM.tooltipPopup.tooltips[newBenefitImage[4].name] = "Unlocked at level 10";
            newBenefitText[4].text = "";
        }

        //Showing Drawbacks - always just the first 3
        newDrawbackImage[0].sprite = CustomFunctions.GetGlobalModIcon(selectedFactionData.drawbacks[0]);
        GM.tooltipPopup.tooltips[newDrawbackImage[0].name] = CustomFunctions.GetGlobalModDescription(selectedFactionData.drawbacks[0]);
        // All three drawbacks show regardless of level, just as in the current-faction box.
        newDrawbackText[0].text = DisplayConversions.ConvertToXmultDisplay(faction.CalculateDrawbackValue(selectedFactionData.basedrawbackAmounts[0]), 2);

        newDrawbackImage[1].sprite = CustomFunctions.GetGlobalModIcon(selectedFactionData.drawbacks[1]);
        GM.tooltipPopup.tooltips[newDrawbackImage[1].name] = CustomFunctions.GetGlobalModDescription(selectedFactionData.drawbacks[1]);
        newDrawbackText[1].text = DisplayConversions.ConvertToXmultDisplay(faction.CalculateDrawbackValue(selectedFactionData.basedrawbackAmounts[1]), 2);

        newDrawbackImage[2].sprite = CustomFunctions.GetGlobalModIcon(selectedFactionData.drawbacks[2]);
        GM.tooltipPopup.tooltips[newDrawbackImage[2].name] = CustomFunctions.GetGlobalModDescription(selectedFactionData.drawbacks[2]);
        newDrawbackText[2].text = DisplayConversions.ConvertToXmultDisplay(faction.CalculateDrawbackValue(selectedFactionData.basedrawbackAmounts[2]), 2);

        //Exp bar and text level values
        CustomFunctions.SetExpBar(newFactionExpBar, faction.expLast, faction.expNext, faction.exp, true);
        // The level text uses the same "n0" formatting as the current box, so both boxes display
        // levels alike.
        newFactionLevelText.text = faction.level.ToString("n0");

        //Now we need to set the fee
        Resource price = new Resource(selectedFactionData.joinCost.type, selectedFactionData.joinCost.amount * (faction.timesJoined+1));
        // The fee uses the same (timesJoined + 1) multiple that ChangeFaction charges. Laygo
        // League's 10000 ore with one earlier join shows 20000.
        joinFeeResBox.AddResource(price);
        if(!GM.player.CanAffordResource(price))
        {
            // An unaffordable fee is marked on the resource box and joining stays disabled.
            // ChangeFaction still checks affordability again when it is pressed.
            joinFeeResBox.CannotAfford();
            changeFaction.interactable = false;
        }
        else
        {
            changeFaction.interactable = true;
        }
    }
}
