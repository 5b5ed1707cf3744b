/*
 * Runs the timed choice events that interrupt dungeon exploration and turns the chosen option into
 * a battle setup and a wave change. StartDungeonEvent stops the roamer, picks a random event of
 * the requested type, fills the panel, and prices the offer for vendor and resource trader events.
 * MakeDungeonEventChoice rolls success against the event's chance, clears and then sets the
 * outcome fields below, shows the result text and hands the timing back to exploreManager.
 * EventResolved reads those same fields to start combat and to advance, retreat or reset the
 * dungeon wave. Because the outcome fields are shared state, EventResolved depends on
 * MakeDungeonEventChoice having run for the same event.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class DungeonManager : MonoBehaviour
{
    /// <summary>
    /// GM supplies the player, the map database and pop-up boxes; exploreManager holds the current
    /// event, the timers and the active battle.
    /// </summary>
    public GameManager GM;
    public ExploreManager exploreManager;
    public HeroManager heroManager;
    public Fortress fortress;
    public MapDatabase mapDatabase;
    public Inventory inventoryScript;
    public TooltipPopup toolTipPopup;
    public Combat combat;
    public Roamer roamer;
    public EnemyDatabase enemyDatabase;
    //Event TIMER
    public Slider eventSlider;
    public Image dungeonEndEventImage;

    //Event Stuff
    public GameObject dungeonEventPanel;
    public TextMeshProUGUI dungeonEventDesc;
    /// <summary>
    /// StartDungeonEvent writes indices 0 and 1, so this array needs at least two entries.
    /// </summary>
    public TextMeshProUGUI[] dungeonEventChoices;
    public Image dungeonEventTimerImage;
    public TextMeshProUGUI dungeonEventTimerText;

    /// <summary>
    /// For vendors, sub slot 1 shows the item and slot 2 the price. For resource traders, slot 1
    /// shows the reward and slot 2 the cost. Other event types hide both slots.
    /// </summary>
    public Image eventMainImage;
    public Image eventSubImage1;
    public Image eventSubImage2;
    public TextMeshProUGUI eventSubText1;
    public TextMeshProUGUI eventSubText2;

    //Event Choice Variables
    public Item vendorItem;
    /// <summary>
    /// The price of vendorItem, charged when the vendor's first choice is taken.
    /// </summary>
    public ResourceType vendorResource;
    public double vendorResourceAmount;
    /// <summary>
    /// Set when a shortcut attempt fails; EventResolved then calls RetreatWave instead of
    /// AdvanceWave.
    /// </summary>
    public bool dungeonEventForceWaveRetreat;
    /// <summary>
    /// Zero means no fight. Any positive value makes EventResolved start a battle and pass this
    /// value to exploreManager.StartEvent.
    /// </summary>
    public float monsterAttackValue;
    /// <summary>
    /// EventResolved checks minibossAttack before bossAttack. The shown branches never set both in
    /// one choice.
    /// </summary>
    public bool minibossAttack;
    public bool bossAttack;
    /// <summary>
    /// Added to every enemy's battleTimer once the battle exists.
    /// </summary>
    public float enemySurpriseTime;
    /// <summary>
    /// Added to every hero's curBattleTimer once the battle exists.
    /// </summary>
    public float ambushTime;
    /// <summary>
    /// Applied to every battle hero with heroStatusDuration; heroStatusDuration is only read while
    /// this is not none.
    /// </summary>
    public StatusEffects heroStartEffect;
    public float heroStatusDuration;
    public StatusEffects enemyStartEffect;
    /// <summary>
    /// Resets the map to its initial wave and opens map selection.
    /// </summary>
    public bool fleeArea;
    /// <summary>
    /// Cuts the remaining wave effort to between 40% and 80% after the wave advances.
    /// </summary>
    public bool shortcut;
    /// <summary>
    /// When above zero, EventResolved builds an Event with this number and starts combat directly.
    /// A failed cursed chest uses 1.
    /// </summary>
    public int specificBattle;

    // Start is called before the first frame update
    void Start()
    {
        // Hidden with zero delay so the panel stays invisible until StartDungeonEvent shows it.
        CustomFunctions.HideObject(dungeonEventPanel, 0f);
    }

    //Vendors force a particular choice
    public void ForceDungeonEventChoice()
    {
        // Traders and vendors take choice 1, so no resources are spent; a final boss takes choice
        // 0, the fight. Every other type picks at random, and the integer Random.Range excludes
        // its upper bound, so with two descriptions the result is 0 or 1.
        if (exploreManager.currentDungeonEvent.dungeonEventType == DungeonEventType.resourceTrader || exploreManager.currentDungeonEvent.dungeonEventType == DungeonEventType.vendor)
        {
            MakeDungeonEventChoice(1);
        }
        else if (exploreManager.currentDungeonEvent.dungeonEventType == DungeonEventType.finalBoss)
        {
            MakeDungeonEventChoice(0);
        }else
        {
            MakeDungeonEventChoice(Random.Range(0, exploreManager.currentDungeonEvent.choiceDescription.Count));
        }

    }

    //This chooses a random event of type Type
    public DungeonEvent GetRandomDungeonEvent(DungeonEventType type)
    {
        // If no event has this type, the array is empty; Random.Range(0, 0) returns 0 and indexing
        // the empty array throws.
        DungeonEvent[] possibleDungeonEvents = exploreManager.dungeonEvents.Where(x => x.dungeonEventType == type).ToArray();
        int index = Random.Range(0, possibleDungeonEvents.Length);
        return possibleDungeonEvents[index];
    }

    //This resolves the result of an event coice and sets up the result screen
    public void MakeDungeonEventChoice(int choice)
    {
        // Every outcome field is cleared first so a previous event's result cannot leak into
        // EventResolved.
        heroStartEffect = StatusEffects.none;
        enemyStartEffect = StatusEffects.none;
        monsterAttackValue = 0f;
        enemySurpriseTime = 0f;
        ambushTime = 0f;
        dungeonEventForceWaveRetreat = false;
        minibossAttack = false;
        bossAttack = false;
        fleeArea = false;
        shortcut = false;
        bool successful = false;
        specificBattle = 0;
        // Random.Range with floats includes both ends. With baseSuccessChance 0.7, a roll of 0.65
        // succeeds and 0.75 fails; a chance of 1 always succeeds.
        if (Random.Range(0f, 1f) <= exploreManager.currentDungeonEvent.baseSuccessChance)
        {
            successful = true;
        }
        string eventText = "";

        // Only choice 0 takes the first option; any other value falls to the second.
        if (exploreManager.currentDungeonEvent.dungeonEventType == DungeonEventType.branchingPath)
        {
            if (choice == 0)
            {
                if (successful)
                {
                    // On the first path a fight always follows: near normal strength (0.95–1.05)
                    // on success, 1.2–1.4 on failure. On the second path, success avoids combat
                    // and failure brings a miniboss.
                    eventText = exploreManager.currentDungeonEvent.choiceSuccessText[0];
                    monsterAttackValue = Random.Range(0.95f, 1.05f);
                }
                else
                {
                    eventText = exploreManager.currentDungeonEvent.choiceFailText[0];
                    monsterAttackValue = Random.Range(1.2f, 1.4f);
                }
            }
            else
            {
                if (successful)
                {
                    eventText = exploreManager.currentDungeonEvent.choiceSuccessText[1];
                }
                else
                {
                    eventText = exploreManager.currentDungeonEvent.choiceFailText[1];
                    minibossAttack = true;
                    monsterAttackValue = Random.Range(1.1f, 1.25f);
                }

            }
        }
        else if (exploreManager.currentDungeonEvent.dungeonEventType == DungeonEventType.commonMonstersApproach)
        {
            if (choice == 0)
            {
                // Taking the first option always starts a fight at 1.2–1.4. Success delays the
                // enemies by 1.5–2.5, and failure delays the heroes by the same amount.
                monsterAttackValue = Random.Range(1.2f, 1.4f);
                if (successful)
                {
                    eventText = exploreManager.currentDungeonEvent.choiceSuccessText[0];
                    enemySurpriseTime = Random.Range(1.5f, 2.5f);
                }
                else
                {
                    eventText = exploreManager.currentDungeonEvent.choiceFailText[0];
                    ambushTime = Random.Range(1.5f, 2.5f);
                }
            }
            else
            {
                if (successful)
                {
                    eventText = exploreManager.currentDungeonEvent.choiceSuccessText[1];
                }
                else
                {
                    // On the second option, success avoids the fight; failure fights at 1.2–1.4
                    // with a longer hero delay of 2–3.
                    monsterAttackValue = Random.Range(1.2f, 1.4f);
                    eventText = exploreManager.currentDungeonEvent.choiceFailText[1];
                    ambushTime = Random.Range(2f, 3f);
                }
            }
        }else if (exploreManager.currentDungeonEvent.dungeonEventType == DungeonEventType.finalBoss)
        {
            if (choice == 0)
            {
                // Choice 0 always fights the boss. Success delays the boss by 0.5–1, and failure
                // starts the heroes with fear for 15.
                bossAttack = true;
                monsterAttackValue = Random.Range(0.98f, 1.02f);
                if (successful)
                {
                    eventText = exploreManager.currentDungeonEvent.choiceSuccessText[0];
                    enemySurpriseTime = Random.Range(0.5f, 1f);
                }
                else
                {
                    eventText = exploreManager.currentDungeonEvent.choiceFailText[0];
                    heroStartEffect = StatusEffects.fear;
                    heroStatusDuration = 15f;
                }
            }
            else
            {
                if (successful)
                {
                    eventText = exploreManager.currentDungeonEvent.choiceSuccessText[1];
                    // A successful escape leaves monsterAttackValue at 0, so no battle starts and
                    // EventResolved resets the area.
                    fleeArea = true;
                }
                else
                {
                    bossAttack = true;
                    monsterAttackValue = Random.Range(0.98f, 1.02f);
                    eventText = exploreManager.currentDungeonEvent.choiceFailText[1];
                    ambushTime = Random.Range(2f, 3f);
                }
            }
        }
        else if (exploreManager.currentDungeonEvent.dungeonEventType == DungeonEventType.miniBoss)
        {
            // A miniboss fight is set before the choice is read, so both options fight it. The
            // options only decide between an enemy delay, a hero delay, nothing extra, or slow on
            // the heroes.
            minibossAttack = true;
            monsterAttackValue = Random.Range(0.98f, 1.02f);
            if (choice == 0)
            {
                if (successful)
                {
                    eventText = exploreManager.currentDungeonEvent.choiceSuccessText[0];
                    enemySurpriseTime = Random.Range(1.5f, 2f);
                }
                else
                {
                    eventText = exploreManager.currentDungeonEvent.choiceFailText[0];
                    ambushTime = Random.Range(1.5f, 2f);
                }
            }
            else
            {
                if (successful)
                {
                    eventText = exploreManager.currentDungeonEvent.choiceSuccessText[1];
                }
                else
                {
                    eventText = exploreManager.currentDungeonEvent.choiceFailText[1];
                    heroStartEffect = StatusEffects.slow;
                    heroStatusDuration = 15f;
                }
            }
        }
        else if (exploreManager.currentDungeonEvent.dungeonEventType == DungeonEventType.resourceTrader)
        {
            if (choice == 0)
            {
                // The cost is spent before the success roll is checked, so a failed trade loses
                // the resource and gives nothing back. Without enough resource, nothing is spent
                // and no fight starts.
                if (GM.player.HasEnoughResource(exploreManager.currentDungeonEvent.resourceRequired,exploreManager.currentDungeonEvent.resourceRequiredAmount))
                {
                    GM.player.SpendResource(exploreManager.currentDungeonEvent.resourceRequired, exploreManager.currentDungeonEvent.resourceRequiredAmount);
                    if (successful)
                    {
                        GM.player.GainResource(exploreManager.currentDungeonEvent.resourceAwarded, exploreManager.currentDungeonEvent.resourceAwardedAmount, GM);
                        eventText = exploreManager.currentDungeonEvent.choiceSuccessText[0];
                    }
                    else
                    {
                        eventText = exploreManager.currentDungeonEvent.choiceFailText[0];
                    }
                }
                else
                {
                    eventText = "You don't even have enough to make the trade.  The vendor stomps away in a huff and you hear him muttering under his breath that he hopes you get eaten by a slime";
                }
            }
            else
            {
                if (successful)
                {
                    eventText = exploreManager.currentDungeonEvent.choiceSuccessText[1];
                }
                else
                {
                    eventText = exploreManager.currentDungeonEvent.choiceFailText[1];
                    // Declining the trade and failing the roll brings a fight at 1.1–1.3.
                    monsterAttackValue = Random.Range(1.1f, 1.3f);
                }

            }
        }
        else if (exploreManager.currentDungeonEvent.dungeonEventType == DungeonEventType.shortCut)
        {
            if (choice == 0)
            {
                if (successful)
                {
                    eventText = exploreManager.currentDungeonEvent.choiceSuccessText[0];
                    // A successful shortcut still advances the wave and then trims the remaining
                    // effort. A failed attempt forces a retreat instead.
                    shortcut = true;
                }
                else
                {
                    eventText = exploreManager.currentDungeonEvent.choiceFailText[0];
                    dungeonEventForceWaveRetreat = true;
                }
            }
            else
            {
                if (successful)
                {
                    eventText = exploreManager.currentDungeonEvent.choiceSuccessText[1];
                }
                else
                {
                    eventText = exploreManager.currentDungeonEvent.choiceFailText[1];
                    monsterAttackValue = Random.Range(1.2f, 1.4f);
                }
            }
        }
        else if (exploreManager.currentDungeonEvent.dungeonEventType == DungeonEventType.vendor)
        {
            if (choice == 0)
            {
                // The price comes from StartDungeonEvent. After paying, failure still brings a
                // fight at 1.25–1.4, the same as being unable to pay.
                if (GM.player.HasEnoughResource(vendorResource,vendorResourceAmount))
                {
                    GM.player.SpendResource(vendorResource, vendorResourceAmount);
                    if (successful)
                    {
                        eventText = exploreManager.currentDungeonEvent.choiceSuccessText[0];
                        inventoryScript.AddItem(vendorItem, false, Feature.apothecary, false);
                        // Calls BoughtItem(1) on the player's data for this item id after adding
                        // it to the inventory.
                        GM.player.GetPlayerItemData(vendorItem.id).BoughtItem(1);
                    }
                    else
                    {
                        eventText = exploreManager.currentDungeonEvent.choiceFailText[0];
                        monsterAttackValue = Random.Range(1.25f, 1.4f);
                    }
                }else
                {
                    eventText = "The vendor shrieks \"You can't even afford this!  Are you trying to pull a fast one? You will pay with your lives!  Guards!\"";
                    monsterAttackValue = Random.Range(1.25f, 1.4f);
                }
            }
            else
            {
                if (successful)
                {
                    eventText = exploreManager.currentDungeonEvent.choiceSuccessText[1];
                }
                else
                {
                    eventText = exploreManager.currentDungeonEvent.choiceFailText[1];
                    minibossAttack = true;
                    // Declining the vendor and failing the roll fights a miniboss at 1.3–1.5.
                    monsterAttackValue = Random.Range(1.3f, 1.5f);
                }
            }
        }
        else if (exploreManager.currentDungeonEvent.dungeonEventType == DungeonEventType.cursedChest)
        {
            if (choice == 0)
            {
                if (successful)
                {
                    eventText = exploreManager.currentDungeonEvent.choiceSuccessText[0];
                    //modifier to rare items
                    if(Random.Range(0f,1f)<0.3f)
                    {
                        // Draws from the next level's dungeon drop table, falling back to the
                        // current level when no deeper map data exists. If both lookups return
                        // null, the next line throws.
                        MapData selectedMapData = GM.mapDB.FindDungeonMapData(exploreManager.curMapData.mapLevel + 1);
                        if(selectedMapData == null)
                        {
                            selectedMapData = GM.mapDB.FindDungeonMapData(exploreManager.curMapData.mapLevel);
                        }
                        
                        int itemid = selectedMapData.equipmentDroptable.GetRandomDropFromTable();
                        ItemData data = inventoryScript.GetItemData(itemid);
                        vendorItem = new Item(itemid, GM, inventoryScript, 1, 1f, 0, 1);
                        inventoryScript.AddItem(vendorItem, false, Feature.explore, false);
                        eventText = eventText + "  You found a " + data.name + " in the chest!";
                    }
                    else
                    {
                        // Recomputes the trader amounts for the player's current map level before
                        // doubling the reward; an offer of 500 yields 1,000.
                        exploreManager.currentDungeonEvent.SetResourceTraderAmounts(GM.player.curMap.mapLevel);
                        exploreManager.currentDungeonEvent.CalculateAmountOffered();
                        double amount = exploreManager.currentDungeonEvent.resourceAwardedAmount*2;
                        GM.player.GainResource(exploreManager.currentDungeonEvent.resourceAwarded, amount, GM);
                        eventText = eventText + "  You found " + amount.ToString("n0") + " " + exploreManager.currentDungeonEvent.resourceAwarded.ToString() + " in the chest!";
                    }
                }
                else
                {
                    // A failed chest fights a miniboss through specificBattle with
                    // monsterAttackValue left at 0, so EventResolved takes its specificBattle
                    // branch.
                    eventText = exploreManager.currentDungeonEvent.choiceFailText[0];
                    minibossAttack = true;
                    specificBattle = 1;
                }
            }
            else
            {
                if (successful)
                {
                    eventText = exploreManager.currentDungeonEvent.choiceSuccessText[1];
                }
                else
                {
                    eventText = exploreManager.currentDungeonEvent.choiceFailText[1];
                    monsterAttackValue = Random.Range(1.3f, 1.5f);
                }
            }
        }
        //Result of event message. 
        GM.PopUpBox(eventText, 1, GM.exploreGroup, 3f, "Icons/UI/exclamation");

        //explore decision time over
        exploreManager.dungeonEventDecisionActive = false;

        //set results of the decision
        exploreManager.dungeonEventResultTimeLeft = exploreManager.dungeonEventResultTimeMax;
        exploreManager.dungeonEventResultActive = true;

        //Clear out Popup window
        CustomFunctions.HideObject(dungeonEventPanel, 0.5f);
        // The slider animation idles while the result shows; EventResolved switches it back to
        // walk.
        exploreManager.dungeonSlider.GetComponentInChildren<ImageAnimation>().ChangeAction("idle");
    }

    public void StartDungeonEvent(DungeonEventType dungeonEventType)
    {
        // The roamer is stopped so nothing moves while the player decides.
        exploreManager.roamer.StopRoamer();
        CustomFunctions.ShowObject(dungeonEventPanel, 0.5f);

        //find random Dungeon Event of type
        exploreManager.currentDungeonEvent = GetRandomDungeonEvent(dungeonEventType);

        //text
        dungeonEventDesc.text = exploreManager.currentDungeonEvent.eventDescription;
        // Only the first two choice descriptions are shown, so each event needs at least two.
        dungeonEventChoices[0].text = exploreManager.currentDungeonEvent.choiceDescription[0];
        dungeonEventChoices[1].text = exploreManager.currentDungeonEvent.choiceDescription[1];

        //icon
        dungeonEventTimerImage.fillAmount = 1f;
        dungeonEventTimerText.text = exploreManager.dungeonEventDecisionTimeMax.ToString();

        //set 
        exploreManager.dungeonEventDecisionActive = true;
        exploreManager.dungeonEventDecisionTimeLeft = exploreManager.dungeonEventDecisionTimeMax;
        
        if(dungeonEventType == DungeonEventType.vendor)
        {
            // Looks up the next level's data through FindAreaMapData. When that returns null, it
            // falls back to FindDungeonMapData for the current level.
            MapData selectedMapData = GM.mapDB.FindAreaMapData(exploreManager.curMapData.mapLevel + 1);
            if (selectedMapData == null)
            {
                selectedMapData = GM.mapDB.FindDungeonMapData(exploreManager.curMapData.mapLevel);
            }
            int itemid = selectedMapData.equipmentDroptable.GetRandomDropFromTable();
            ItemData data = inventoryScript.GetItemData(itemid);
            vendorItem = new Item(data.id, GM, inventoryScript, 1, 1f, 0, 1);
            // The price is the item's value in mullets, so a 250-value item costs 250.
            vendorResource = ResourceType.mullets;
            vendorResourceAmount = vendorItem.value;
            //RESOURCE OFFERED
            eventSubImage2.gameObject.SetActive(true);
            eventSubImage2.sprite = Resources.Load<Sprite>("Icons/Resources/" + vendorResource.ToString());
            eventSubText2.text = vendorResourceAmount.ToString("n0");

            //Current win condition
            eventSubImage1.gameObject.SetActive(true);
            eventSubImage1.sprite = data.image;
            eventSubText1.text = "";
            // The tooltip is keyed by the sub image's name and shows the item's rarity and name.
            toolTipPopup.tooltips[eventSubImage1.name] = vendorItem.rarity.ToString() + " " + data.name;
        }
        else if (dungeonEventType == DungeonEventType.resourceTrader)
        {
            //RESOURCE OFFERED
            eventSubImage1.gameObject.SetActive(true);
            eventSubImage2.gameObject.SetActive(true);
            // Amounts are computed here so the trader branch of MakeDungeonEventChoice can read
            // them without recalculating.
            exploreManager.currentDungeonEvent.SetResourceTraderAmounts(GM.player.curMap.mapLevel);
            exploreManager.currentDungeonEvent.CalculateAmountOffered();
            eventSubImage1.sprite = Resources.Load<Sprite>("Icons/Resources/" + exploreManager.currentDungeonEvent.resourceAwarded.ToString());
            eventSubText1.text = exploreManager.currentDungeonEvent.resourceAwardedAmount.ToString("n0");

            //Current win condition
            eventSubImage2.sprite = Resources.Load<Sprite>("Icons/Resources/" + exploreManager.currentDungeonEvent.resourceRequired.ToString());
            eventSubText2.text = exploreManager.currentDungeonEvent.resourceRequiredAmount.ToString("n0");
        }
        else
        {
            // Other event types hide and clear both slots so no vendor or trader figures remain
            // from an earlier event.
            eventSubImage1.gameObject.SetActive(false);
            eventSubImage2.gameObject.SetActive(false);
            eventSubText1.text = "";
            eventSubText2.text = "";
        }
}

    public void EventResolved()
    {
        // Only AdvanceWave can set this to true. While it stays false, the next event time and the
        // background are refreshed below.
        bool moveToNextScreen = false;

        // This branch takes precedence over monsterAttackValue. It builds the Event and starts
        // combat directly, so surprise, ambush and start effects are not applied on this path.
        if (specificBattle>0)
        {
            // The type falls back to enemies unless minibossAttack or bossAttack is set, with
            // miniboss checked first.
            EventType eventType = EventType.enemies;
            if (minibossAttack)
            {
                eventType = EventType.miniboss;
            }
            else if (bossAttack)
            {
                eventType = EventType.boss;
            }

            exploreManager.activeEvent = new Event(specificBattle, GM, exploreManager.curMapData, eventType);
            roamer.StopRoamer();
            combat.StartCombat(eventType, exploreManager.curMapData, roamer, 1, true);
            // The flee button is switched to its battle form while this combat runs.
            exploreManager.fleeButtonText.text = "Flee\n\nBattle";
            exploreManager.fleeButtonImage.sprite = exploreManager.fleeBattle;
            exploreManager.SetMapHeader();
        }
        else if(monsterAttackValue >0)
        {
            
            if (minibossAttack)
            {
                exploreManager.StartEvent(EventType.miniboss, monsterAttackValue);
            }else if(bossAttack)
            {
                exploreManager.StartEvent(EventType.boss, monsterAttackValue);
            }
            else
            {
                exploreManager.StartEvent(EventType.enemies, monsterAttackValue);
            }

            // Delays are added after StartEvent because they change timers on the battle it
            // creates. An enemy battleTimer of 3 with a surprise of 2 becomes 5.
            if (enemySurpriseTime > 0)
            {
                foreach (Enemy enemy in exploreManager.activeEvent.battle.battleEnemies)
                {
                    enemy.battleTimer = enemy.battleTimer + enemySurpriseTime;
                }
            }
            if (ambushTime > 0)
            {
                foreach (Hero hero in exploreManager.activeEvent.battle.battleHeroes)
                {
                    hero.curBattleTimer = hero.curBattleTimer + ambushTime;
                }
            }
            if (heroStartEffect != StatusEffects.none)
            {
                foreach (Hero hero in exploreManager.activeEvent.battle.battleHeroes)
                {
                    StatusEffect effect = new StatusEffect(heroStartEffect, heroStatusDuration, 0,false);
                    // The effect uses the first enemy's mulletude stat, so the battle must contain
                    // at least one enemy.
                    hero.ApplyStatusEffect(effect, exploreManager.activeEvent.battle.battleEnemies[0].GetEffectiveStat(Stats.mulletude, GM), GM, 1);
                }
            }
            
        }

        // Fleeing resets the map and leaves moveToNextScreen false, so the next event time is also
        // reset.
        if (fleeArea)
        {
            GM.player.curMap.ResetMapToInitialWave(exploreManager.curMapData);
            moveToNextScreen = false;
            exploreManager.ShowMapSelectionWindow();
        }
        else if (dungeonEventForceWaveRetreat)
        {
            // Retreats the dungeon by one wave after a failed shortcut.
            GM.player.curMap.ConvertToDungeon().RetreatWave(GM, exploreManager.curMapData, mapDatabase, this);
            exploreManager.SetMapHeader();
        }
        else if(exploreManager.currentDungeonEvent.dungeonEventType!= DungeonEventType.miniBoss && exploreManager.currentDungeonEvent.dungeonEventType != DungeonEventType.finalBoss) { 
            moveToNextScreen = GM.player.curMap.ConvertToDungeon().AdvanceWave(GM, exploreManager.curMapData, mapDatabase, this);

            if (shortcut)
            {
                // For example, 1000 effort left times 0.6 leaves 600.
                GM.player.curMap.currentWaveEffortLeft = GM.player.curMap.currentWaveEffortLeft * Random.Range(0.4f, 0.8f);
            }
            exploreManager.SetMapHeader();
            exploreManager.currentDungeonEvent = null;
        }
        
        if (!moveToNextScreen)
        {
            exploreManager.ResetNextEventTime();
            exploreManager.SetExploreBackground();
        }
        // The exploration walk animation resumes whether or not a battle started.
        exploreManager.dungeonSlider.GetComponentInChildren<ImageAnimation>().ChangeAction("walk");

    }

    /// <summary>
    /// Sets every dungeon's cooldown to zero, then announces it on the overview group.
    /// </summary>
    public void ClearDungeonCooldownTimers()
    {
        foreach(Dungeon dungeon in GM.player.dungeons)
        {
            dungeon.cooldown = 0f;
        }
        GM.PopUpBox("All dungeon timers have been reset to zero!", 1, GM.overviewGroup, 2f, "Icons/UI/exclamation");
    }
}
