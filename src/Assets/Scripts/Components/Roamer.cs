/*
 * Drives one clickable floating pickup on the exploration screen, from spawn through bouncing
 * movement to its reward when clicked. StartRoamer picks a type, weighted by map level when asked
 * for a random one. It then sets the sprite, places the image at a random point inside the roaming
 * box and rolls fresh velocities. Update moves and spins the image on a fixed tick, bouncing off
 * the box edges and speeding up over time. ClickRoamer stops the roamer, updates metrics and
 * applies the effect that matches the type, then posts a message; StopRoamer hides it until
 * StartRoamer is called again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Roamer : MonoBehaviour
{
    public GameManager GM;

    public Image roamerImage;
    public RoamerType type;

    /// <summary>
    /// Local-space box the image roams in; it spawns inside it, and crossing an edge triggers a
    /// bounce on the next tick.
    /// </summary>
    readonly float roamingXmin = -480f + 0;
    readonly float roamingXmax = 480f - 0;
    readonly float roamingYmin = -182f + 0;
    readonly float roamingYmax = 182 - 0;

    float startX;
    float startY;

    /// <summary>
    /// Degrees the image turns about the world Z axis each tick; rerolled to -10..10 every time
    /// NewVelocity is called, so each bounce also changes the spin.
    /// </summary>
    float rotation3 = 1.5f;

    /// <summary>
    /// Movement in local units per tick, not per second; a velocity of 10 moves 200 units per
    /// second at the 0.05 s tick.
    /// </summary>
    float velocityX;
    float velocityY;

    bool started = false;
    /// <summary>
    /// Set by ClickRoamer once the roamer has been taken and cleared by StartRoamer.
    /// </summary>
    public bool clicked = false;
    /// <summary>
    /// Grows by 0.003 per tick while moving and is zeroed by StopRoamer, so every spawn starts at
    /// its base speed.
    /// </summary>
    float acceleration = 0f;

    public Sprite mullet;
    public Sprite monster;
    public Sprite AP;
    public Sprite HP;
    public Sprite particle;
    public Sprite treasure;
    public Sprite newEvent;
    public Sprite exploreSpeed;
    public Sprite buff;
    public Sprite damage;
    public Sprite fragment;
    public Sprite crate;
    public Sprite fang;
    public Sprite potion;
    public Sprite equipment;
    public Sprite blacksmith;
    public Sprite rareMat;
    public Sprite chargeArtifact;

    /// <summary>
    /// Pool for the resupply minigame; one random icon is shown while roaming and another, picked
    /// separately, goes with the click message.
    /// </summary>
    public Sprite[] resupplyIcons;
    public Sprite attack;
    public Sprite bomb;
    public Sprite crit;
    public Sprite defense;
    public Sprite delay;
    public Sprite heal;

    /// <summary>
    /// Accumulates frame time so movement runs at a fixed rate regardless of frame rate.
    /// </summary>
    float tickTime;
    readonly float tickPeriod = 0.05f;

    private void Update()
    {
        if (started)
        {
            tickTime += Time.deltaTime;

            // At most one tick runs per frame; only one period is subtracted, so the leftover time
            // carries into the next frame.
            if (tickTime >= tickPeriod)
            {
                Vector3 newPosition2 = roamerImage.transform.localPosition;
                float rngMult = Random.Range(0.9f, 1.1f);

                // Once past a side edge, a new random velocity is rolled and flipped if it would
                // carry the image further out. For example, x = -485 with a roll of -6 gives +6.
                // The other axis is scaled by 0.9 to 1.1 so the bounces vary.
                if (newPosition2.x < roamingXmin || newPosition2.x > roamingXmax)
                {
                    velocityX = NewVelocity();
                    if (newPosition2.x < roamingXmin && velocityX < 0)
                    {
                        velocityX = Mathf.Abs(velocityX); //makes velocity positive.
                        velocityY = velocityY * rngMult;
                    }
                    else if (newPosition2.x > roamingXmax && velocityX > 0)
                    {
                        velocityX = velocityX * -1f; // reverse the direction
                        velocityY = velocityY * rngMult;
                    }
                }

                // The same bounce rule applies on the vertical axis against the top and bottom
                // edges.
                if (newPosition2.y < roamingYmin || newPosition2.y > roamingYmax)
                {
                    velocityY = NewVelocity();

                    if (newPosition2.y < roamingYmin && velocityY < 0)
                    {
                        velocityY = Mathf.Abs(velocityY); //makes velocity positive.
                        velocityX = velocityX * rngMult;
                    }
                    
                    if (newPosition2.y > roamingYmax && velocityY > 0)
                    {
                        velocityY = velocityY * -1f; // reverse the direction
                        velocityX = velocityX * rngMult;
                    }
                }

                // Position moves with the velocity from before acceleration, so this tick's
                // acceleration only shows on the next tick.
                newPosition2.x += velocityX;
                newPosition2.y += velocityY;

                // Skipped on the first tick after a spawn because acceleration starts at zero.
                if (acceleration > 0)
                {
                    ApplyAcceleration();
                }

                // Resupply roamers never accelerate; every other type gains 0.003 per tick, so
                // after 100 ticks (5 s) each axis gains 0.3 units of speed per tick.
                if (type != RoamerType.resupplyMinigame)
                {
                    acceleration += 0.003f;
                }

                roamerImage.transform.localPosition = newPosition2;
                roamerImage.transform.Rotate(0f, 0f, rotation3, Space.World);
                tickTime -= tickPeriod;
            }            
        }
    }

    /// <summary>
    /// Spawns the roamer and makes its button clickable. RoamerType.random is resolved to a
    /// concrete type from a weighted list, and any other value is used as given. The type must be
    /// set before NewVelocity runs, because particles get a wider speed range.
    /// </summary>
    public void StartRoamer(RoamerType whatType)
    {
        gameObject.GetComponent<Button>().interactable = true;

        if (whatType == RoamerType.random)
        {
            // The effective level for unlocks is the map level plus 1 in dungeons and infinity
            // portals, or plus 2 in hidden maps and tunnels.
            int mapLevel = GM.player.curMap.mapLevel;

            if (GM.exploreManager.curMapData.mapType == MapType.dungeon)
            {
                mapLevel++;
            }
            else if (GM.exploreManager.curMapData.mapType == MapType.infinityPortal)
            {
                mapLevel++;
            }
            else if (GM.exploreManager.curMapData.mapType == MapType.hidden)
            {
                mapLevel += 2;
            }
            else if (GM.exploreManager.curMapData.mapType == MapType.tunnel)
            {
                mapLevel += 2;
            }

            // Each type is added once per unit of weight, so more copies mean a higher chance. Six
            // base types give 18 entries. A level-5 map adds monster 2, AP 3, blacksmith materials
            // 2, new event 2 and artifact charge 2, for 29 entries in all.
            List<RoamerType> rndList = new List<RoamerType>();

            for (int i = 0; i < 3; i++)
            {
                rndList.Add(RoamerType.HP);
            }

            for (int i = 0; i < 3; i++)
            {
                rndList.Add(RoamerType.treasure);
            }

            for (int i = 0; i < 3; i++)
            {
                rndList.Add(RoamerType.mullets);
            }

            for (int i = 0; i < 3; i++)
            {
                rndList.Add(RoamerType.mapFragment);
            }

            for (int i = 0; i < 3; i++)
            {
                rndList.Add(RoamerType.exploreSpeed);
            }

            for (int i = 0; i < 3; i++)
            {
                rndList.Add(RoamerType.buff);
            }


            if (mapLevel >= 2)
            {
                for (int i = 0; i < 2; i++)
                {
                    rndList.Add(RoamerType.monster);
                }
            }

            if (mapLevel >= 3)
            {
                for (int i = 0; i < 3; i++)
                {
                    rndList.Add(RoamerType.AP);
                }
            }

            if (mapLevel >= 4)
            {
                for (int i = 0; i < 2; i++)
                {
                    rndList.Add(RoamerType.blackmithMats);
                }
            }

            if (mapLevel >= 5)
            {
                for (int i = 0; i < 2; i++)
                {
                    rndList.Add(RoamerType.newEvent);
                    rndList.Add(RoamerType.artifactCharge);
                }
            }

            if (mapLevel >= 6)
            {
                for (int i = 0; i < 2; i++)
                {
                    rndList.Add(RoamerType.rareMat);
                    rndList.Add(RoamerType.damage);
                }
            }

            if (mapLevel >= 7)
            {
                for (int i = 0; i < 3; i++)
                {
                    rndList.Add(RoamerType.material);
                }
            }

            if (mapLevel >= 8)
            {
                for (int i = 0; i < 3; i++)
                {
                    rndList.Add(RoamerType.statusEffect);
                }
            }
            if (mapLevel >= 9)
            {
                for (int i = 0; i < 3; i++)
                {
                    rndList.Add(RoamerType.consumable);
                }
            }

            if (mapLevel >= 10)
            {
                for (int i = 0; i < 2; i++)
                {
                    rndList.Add(RoamerType.equipment);
                }
            }

            if (mapLevel >= 11)
            {
                rndList.Add(RoamerType.particle);
            }

            int idx = Random.Range(1, rndList.Count);
            type = rndList[idx];
        }
        else
        {
            type = whatType;
        }


        // Every concrete type has its own sprite; RoamerType.random never reaches this point
        // because it was resolved above.
        switch (type)
        {
            case RoamerType.AP:
                roamerImage.sprite = AP;
                break;
            case RoamerType.artifactCharge:
                roamerImage.sprite = chargeArtifact;
                break;
            case RoamerType.buff:
                roamerImage.sprite = buff;
                break;
            case RoamerType.damage:
                roamerImage.sprite = damage;
                break;
            case RoamerType.exploreSpeed:
                roamerImage.sprite = exploreSpeed;
                break;
            case RoamerType.HP:
                roamerImage.sprite = HP;
                break;
            case RoamerType.monster:
                roamerImage.sprite = monster;
                break;
            case RoamerType.mullets:
                roamerImage.sprite = mullet;
                break;
            case RoamerType.newEvent:
                roamerImage.sprite = newEvent;
                break;
            case RoamerType.particle:
                roamerImage.sprite = particle;
                break;
            case RoamerType.treasure:
                roamerImage.sprite = treasure;
                break;
            case RoamerType.mapFragment:
                roamerImage.sprite = fragment;
                break;
            case RoamerType.consumable:
                roamerImage.sprite = crate;
                break;
            case RoamerType.material:
                roamerImage.sprite = fang;
                break;
            case RoamerType.statusEffect:
                roamerImage.sprite = potion;
                break;
            case RoamerType.equipment:
                roamerImage.sprite = equipment;
                break;
            case RoamerType.blackmithMats:
                roamerImage.sprite = blacksmith;
                break;
            case RoamerType.rareMat:
                roamerImage.sprite = rareMat;
                break;
            case RoamerType.resupplyMinigame:
                int count = resupplyIcons.Length;
                roamerImage.sprite = resupplyIcons[Random.Range(0, count)];
                break;

        }



        // A white tint makes the image visible again after StopRoamer cleared it.
        roamerImage.color = Color.white;
        startX = UnityEngine.Random.Range(roamingXmin, roamingXmax);
        startY = UnityEngine.Random.Range(roamingYmin, roamingYmax);

        Vector3 newPosition = roamerImage.transform.localPosition;
        newPosition.x = startX;
        newPosition.y = startY;
        roamerImage.transform.localPosition = newPosition;

        // Both axes get independent speeds; the second call also leaves the spin from that roll in
        // place.
        velocityX = NewVelocity();
        velocityY = NewVelocity();

        clicked = false;
        started = true;
    }

    /// <summary>
    /// Handles a click on the roamer. It picks a random hero from the exploring party as the target
    /// for single-hero effects, stops the roamer, and applies the effect for the current type. Most
    /// branches fill in a message and icon that are shown for 2 seconds at the end.
    /// </summary>
    public void ClickRoamer()
    {
        string message = "";
        Sprite imageToShow = null;

        // The hero is drawn with the int overload of Random.Range, whose upper bound is exclusive,
        // so any index from 0 to partySize - 1 can come up.
        Party activeParty = GM.heroManager.GetParty(Activities.explore);
        int partySize = activeParty.GetPartySize();
        int rnd = UnityEngine.Random.Range(0, partySize);
        Hero roamerHero = activeParty.heroes[rnd];


        // Disabled first so that a second click cannot claim the same roamer twice.
        gameObject.GetComponent<Button>().interactable = false;

        if (GM.player.GetPlotProgress(26).unlocked == false)
        {
            GM.GeneratePlotBox(26, true, false, true);
        }

        GM.player.metrics.UpdateMetric(MetricType.roamers, 1);
        // The streak counts clicks in a row on the same type. Any other type, except resupply,
        // resets it to 1 and becomes the new last type; resupply clicks leave both values
        // untouched.
        if ((int)type == (int)GM.player.metrics.GetMetricValue(MetricType.roamerLast))
        {
            GM.player.metrics.UpdateMetric(MetricType.roamerStreak, 1);
        }
        else if (type != RoamerType.resupplyMinigame)
        {
            GM.player.metrics.SetMetricValue(MetricType.roamerLast, (int)type);
            GM.player.metrics.SetMetricValue(MetricType.roamerStreak, 1);
        }

        GM.cheevManager.CheckCheevProgress(100100, 0);
        GM.cheevManager.CheckCheevProgress(100090, 0);

        // Stops movement and hides the image before the effect runs, so a resupply restart below
        // can spawn it again cleanly.
        StopRoamer();
        clicked = true;

        int mapLevel = GM.player.curMap.mapLevel;

        bool foughtEnemy = false;

        if (type == RoamerType.resupplyMinigame)
        {
            // Each resupply click takes 3 off the timer. While time remains, a new resupply roamer
            // spawns at once; that StartRoamer call sets clicked back to false.
            GM.exploreManager.resupplyTimer -= 3;
            if (GM.exploreManager.resupplyTimer > 0)
            {
                StartRoamer(RoamerType.resupplyMinigame);
            }

            message = RandomGenerators.GetResupply();

            int count = resupplyIcons.Length;
            imageToShow = resupplyIcons[Random.Range(0, count)];
        }
        else if (type == RoamerType.mullets)
        {
            // The multiplier is mapLevel - 1, squared, with level 1 using 0.75 instead of 0. On
            // level 1 a draw of 12 gives 12 × 0.5625 = 6.75, and on level 3 it gives 12 × 4 = 48.
            float boostBelow4 = mapLevel - 1;
            if (boostBelow4 == 0)
            {
                boostBelow4 = 0.75f;
            }

            double amount = (CustomFunctions.GetRandomNumber(9, 18) * Mathf.Pow(boostBelow4, 2));
            // The value GainResource returns replaces the rolled amount, and that value is what
            // gets logged to the map rewards and shown.
            amount = GM.player.GainResource(ResourceType.mullets, amount, GM);
            GM.player.curMap.AddToResourceRewards(new Resource(ResourceType.mullets, amount));
            imageToShow = mullet;
            message = "+" + amount.ToString("n0") + " - " + RandomGenerators.GetExclamation();
        }
        else if (type == RoamerType.AP)
        {
            double chanceNum = CustomFunctions.GetRandomNumber(0, 1);
            // The top of the roll grows as mapLevel^1.7; level 4 gives GetRandomNumber(2, about
            // 10.6) plus 6.
            double healAmount = CustomFunctions.GetRandomNumber(2, (float)System.Math.Pow(mapLevel, 1.7)) + 6;
            // There is a 10% chance that every party hero gets 40% of the rolled amount; otherwise
            // the chosen hero gets all of it.
            if (chanceNum < 0.1f)
            {
                healAmount *= 0.4;
                foreach (Hero hero in activeParty.heroes)
                {
                    hero.RestoreAP(healAmount);
                    GM.exploreUI.RestoreCharacterAP(hero, healAmount);
                }

                message = "Erbody restored some AP - " + RandomGenerators.GetExclamation();
            }
            else
            {
                roamerHero.RestoreAP(healAmount);
                GM.exploreUI.RestoreCharacterAP(roamerHero, healAmount);

                message = roamerHero.name + " restored some AP - " + RandomGenerators.GetExclamation();
            }

            imageToShow = roamerImage.sprite;
        }
        else if (type == RoamerType.buff)
        {
            // There is a 12% chance the buff goes on the player for all heroes; otherwise only the
            // chosen hero gets it.
            double chanceNum = CustomFunctions.GetRandomNumber(0, 1);
            Buff newBuff = new Buff(BuffSource.Roamer, GM, true, 1f);

            imageToShow = CustomFunctions.GetGlobalModIcon(newBuff.buff);
            if (chanceNum < 0.12f)
            {
                GM.player.AddBuff(newBuff, true, GM);
                // modAmount is a multiplier, so the percent shown is the excess over 1; 1.25 is
                // formatted by P0 as "25 %" or similar, depending on culture.
                message = "All Heroes: +" + (newBuff.modAmount - 1).ToString("P0") + " " + CustomFunctions.GetGlobalModDescription(newBuff.buff) + " for " + newBuff.buffDuration.ToString("F0") + "s";
            }
            else
            {
                roamerHero.AddBuff(newBuff, GM);
                message = roamerHero.name + ": " + (newBuff.modAmount - 1).ToString("P0") + " " + CustomFunctions.GetGlobalModDescription(newBuff.buff) + " for " + newBuff.buffDuration.ToString("F0") + "s";
            }
        }
        else if (type == RoamerType.damage)
        {
            // The hit is 15% of the hero's effective max HP, so 400 max HP deals 60.
            double roamerDamage = roamerHero.GetEffectiveStat(Stats.maxHP, GM) * 0.15;
            roamerHero.TakeDamage(roamerDamage, false, DamageType.roamer, GM);
            imageToShow = Resources.Load<Sprite>("Icons/battle/hitbubble2");
            message = roamerHero.name + ": " + roamerDamage.ToString("n0") + " damage. " + RandomGenerators.GetInsult();
        }
        else if (type == RoamerType.exploreSpeed)
        {
            // Seconds of boost run from 10 to 18 + mapLevel; this float overload includes both
            // ends.
            float exploreSpeed = UnityEngine.Random.Range(10f, (18f + GM.player.curMap.mapLevel));
            GM.exploreManager.CheckExploreBoost(exploreSpeed);
            imageToShow = this.exploreSpeed;
            message = "+" + exploreSpeed.ToString("n0") + " seconds of faster exploring - " + RandomGenerators.GetExclamation();
        }
        else if (type == RoamerType.HP)
        {
            float peopleBoost = UnityEngine.Random.Range(0f, 1f);

            // There is a 10% chance each party hero heals 5–12% of their own max HP; otherwise the
            // chosen hero heals 10–20%.
            if (peopleBoost < 0.1f)
            {
                foreach (Hero hero in activeParty.heroes)
                {
                    Stat maxHP = hero.GetStat(Stats.maxHP);

                    double minH = maxHP.calculatedValue * 0.05;
                    double maxH = maxHP.calculatedValue * 0.12;
                    double amt = CustomFunctions.GetRandomNumber(minH, maxH);
                    hero.RestoreHP(amt);
                    GM.exploreUI.HealCharacter(hero, amt);
                }

                message = "All your peeps got healed some - " + RandomGenerators.GetExclamation();
            }
            else
            {
                Stat maxHP = roamerHero.GetStat(Stats.maxHP);

                double minH = maxHP.calculatedValue * 0.1;
                double maxH = maxHP.calculatedValue * 0.2;
                double amt = CustomFunctions.GetRandomNumber(minH, maxH);
                roamerHero.RestoreHP(amt);
                GM.exploreUI.HealCharacter(roamerHero, amt);

                message = roamerHero.name + " got some healing action - " + RandomGenerators.GetExclamation();
            }

            imageToShow = HP;
        }
        else if (type == RoamerType.monster)
        {
            imageToShow = monster;
            message = "Monster fighting time!  " + RandomGenerators.GetExclamation();
            // The message is posted here, before the fight starts, and foughtEnemy keeps the
            // shared message at the end from showing it a second time.
            GM.exploreManager.ExploreMessage(message, imageToShow, 2f);
            GM.exploreManager.StartEvent(EventType.enemies, 1.1);
            foughtEnemy = true;
        }
        else if (type == RoamerType.newEvent)
        {
            GM.exploreManager.StartEvent(EventType.random, 1);
            // Starting a random event posts no roamer message at all.
            foughtEnemy = true; //to skip the next part.
        }
        else if (type == RoamerType.particle)
        {
            GM.player.GainResource(ResourceType.particles, 1, GM);
            imageToShow = particle;
            message = "+1 - " + RandomGenerators.GetExclamation();
        }
        else if (type == RoamerType.treasure)
        {
            // The int overload gives 5 to 11, which is scaled by mapLevel^1.6. On level 4 (4^1.6 ≈
            // 9.19) the cap runs from about 46 to about 101.
            double maxMulletsFound = UnityEngine.Random.Range(5, 12) * (float)System.Math.Pow(mapLevel, 1.6);

            Resource desiredResource = GM.player.GainRandomResource(maxMulletsFound, GM);

            // The icon is loaded by the resource enum's name, so each resource type needs a sprite
            // under that exact name.
            imageToShow = Resources.Load<Sprite>("Icons/Resources/" + desiredResource.type.ToString());
            message = "+" + desiredResource.amount.ToString("n0") + " - " + RandomGenerators.GetExclamation();
            GM.player.curMap.AddToResourceRewards(desiredResource);
        }
        else if (type == RoamerType.mapFragment)
        {
            // The int overload excludes mapLevel itself, so level 5 yields 1 to 4 fragments.
            double fragsFound = UnityEngine.Random.Range(1, mapLevel);
            GM.player.GainResource(ResourceType.mapFragments, fragsFound, GM);

            imageToShow = fragment;
            message = "+" + fragsFound.ToString("n0") + " - " + RandomGenerators.GetExclamation();
            GM.player.curMap.AddToResourceRewards(new Resource(ResourceType.mapFragments, fragsFound));
        }
        else if (type == RoamerType.consumable)
        {
            // mapLevel / 2 is integer division, so level 7 passes 3.
            ItemData item = GM.inventoryScript.GetRandomConsumable(mapLevel, (mapLevel / 2));

            imageToShow = item.image;
            message = "+1 - " + RandomGenerators.GetExclamation();

            Item newItem = new Item(item.id, GM, GM.inventoryScript, 1, 1, 0, 1);

            GM.inventoryScript.AddItem(newItem, false, Feature.explore, false);
            GM.player.curMap.metrics.UpdateMetric(MetricType.consumablesDropped, 1); //METRICS
        }
        else if (type == RoamerType.material)
        {
            // The tier cap is ceil(mapLevel / 4), with at least 1: levels 1–4 give 1, 5–8 give 2
            // and 9 gives 3.
            int maxTier = (Mathf.CeilToInt(mapLevel / 4f));

            if (maxTier == 0)
            {
                maxTier = 1;
            }

            ItemData item = GM.inventoryScript.GetRandomMaterial(maxTier);

            imageToShow = item.image;
            // The int overload gives 1 to 3 items.
            int amount = UnityEngine.Random.Range(1, 4);

            message = "+" + amount.ToString() + " - " + RandomGenerators.GetExclamation();
            Item newItem = new Item(item.id, GM, GM.inventoryScript, amount, 1, 0, 1);

            GM.inventoryScript.AddItem(newItem, false, Feature.explore, false);

            GM.player.curMap.metrics.UpdateMetric(MetricType.matsDropped, amount); //METRICS
        }
        else if (type == RoamerType.statusEffect)
        {
            // Duration is 60 s × 0.8–1.2 × ln(mulletude); a mulletude of 100 (ln ≈ 4.6) gives
            // about 221 to 332 seconds.
            float potionDuration = 60f * UnityEngine.Random.Range(0.8f, 1.2f) * (float)System.Math.Log(roamerHero.GetEffectiveStat(Stats.mulletude, GM));
            StatusEffect newStatEffect = roamerHero.RandomBattleStatusEffect(true, GM, potionDuration);

            imageToShow = Resources.Load<Sprite>("Icons/Status/" + newStatEffect.statusEffect.ToString());
            message = "+ " + potionDuration.ToString("n0") + " seconds for " + roamerHero.name + ". " + RandomGenerators.GetExclamation();
        }
        else if (type == RoamerType.equipment)
        {
            // The piece is drawn from the current map's own equipment drop table.
            int equipmentId = GM.exploreManager.curMapData.equipmentDroptable.GetRandomDropFromTable();
            ItemData equipment = GM.inventoryScript.GetItemData(equipmentId);

            Item newEquip = new Item(equipmentId, GM, GM.inventoryScript, 1, 1, 0, 1);
            message = "You found a " + equipment.name + " floating around! " + RandomGenerators.GetExclamation();
            GM.inventoryScript.AddItem(newEquip, false, Feature.explore, false);
            GM.player.curMap.metrics.UpdateMetric(MetricType.equipmentDropped, 1); //METRICS
            imageToShow = equipment.image;
        }
        else if (type == RoamerType.blackmithMats)
        {
            // Integer division makes the ceiling step by whole numbers: 1 below level 10, 2 for
            // levels 10–19, 3 for 20–29, and 4 capped to 3.7 from level 30. Voidstone needs a roll
            // of at least 3.5, so it only appears from level 30.
            float rareMathCeil = 1 + (GM.player.curMap.mapLevel / 10);

            if (rareMathCeil > 3.7f)
            {
                rareMathCeil = 3.7f;
            }

            float whatType = UnityEngine.Random.Range(0f, rareMathCeil);

            // The amount runs from 2 up to 6 + mapLevel / 3 (integer division), so level 9 gives 2
            // to 9.
            double value = UnityEngine.Random.Range(2f, (6f + (GM.player.curMap.mapLevel / 3)));

            Resource smithReward = new Resource(ResourceType.Amethyst);
            smithReward.amount = value;

            // Each band of the roll maps to one material, the rarer ones sitting higher. Bands are
            // 0.3 wide up to 1.5, then 0.2 wide up to 2.9, then Lifestone covers 2.9–3.5 and
            // Voidstone covers everything above.
            if (whatType < 0.3f)
            {
                smithReward.type = ResourceType.Kraptonite;
            }
            else if (whatType < 0.6f)
            {
                smithReward.type = ResourceType.Amethyst;
            }
            else if (whatType < 0.9f)
            {
                smithReward.type = ResourceType.AquaSlab;
            }
            else if (whatType < 1.2f)
            {
                smithReward.type = ResourceType.LivingJade;
            }
            else if (whatType < 1.5f)
            {
                smithReward.type = ResourceType.TopazOre;
            }
            else if (whatType < 1.7f)
            {
                smithReward.type = ResourceType.SiliceousSchist;
            }
            else if (whatType < 1.9f)
            {
                smithReward.type = ResourceType.OrangeSapphire;
            }
            else if (whatType < 2.1f)
            {
                smithReward.type = ResourceType.Lazulite;
            }
            else if (whatType < 2.3f)
            {
                smithReward.type = ResourceType.FireDiamond;
            }
            else if (whatType < 2.5f)
            {
                smithReward.type = ResourceType.FracturedMoonstone;
            }
            else if (whatType < 2.7f)
            {
                smithReward.type = ResourceType.HellStone;
            }
            else if (whatType < 2.9f)
            {
                smithReward.type = ResourceType.UnicornTear;
            }
            else if (whatType < 3.5f)
            {
                smithReward.type = ResourceType.Lifestone;
            }
            else if (whatType >= 3.5f)
            {
                smithReward.type = ResourceType.Voidstone;
            }

            imageToShow = Resources.Load<Sprite>("Icons/Resources/" + smithReward.type.ToString());
            message = "+ " + smithReward.amount.ToString("n0") + " " + smithReward.DisplayName() + ". " + RandomGenerators.GetExclamation();
            GM.player.GainResource(smithReward, GM);
            GM.player.curMap.AddToResourceRewards(smithReward);
        }
        else if (type == RoamerType.rareMat)
        {
            // The ceiling is 1 below level 12, 2 for levels 12–23, and 3 capped to 2.75 from level
            // 24 on, so the last bands open only on deep maps.
            float rareMathCeil = 1 + (GM.player.curMap.mapLevel / 12);

            if (rareMathCeil > 2.75f)
            {
                rareMathCeil = 2.75f;
            }

            float whatType = UnityEngine.Random.Range(0f, rareMathCeil);

            // The amount runs from 1 up to 2 + mapLevel / 8 (integer division); level 16 gives 1
            // to 4.
            double value = UnityEngine.Random.Range(1f, (2f + (GM.player.curMap.mapLevel / 8)));

            // The type set here is kept only if the roll matches none of the bands below.
            Resource rareReward = new Resource(ResourceType.turds);
            rareReward.amount = value;

            if (whatType < 0.2f)
            {
                rareReward.type = ResourceType.cubicTurdconia;
            }
            else if (whatType < 0.65f)
            {
                rareReward.type = ResourceType.vileOoze;
            }
            else if (whatType < 1.05f)
            {
                rareReward.type = ResourceType.platinumMullets;
            }
            else if (whatType < 1.5f)
            {
                rareReward.type = ResourceType.possessedLogs;
            }
            else if (whatType < 1.9f)
            {
                rareReward.type = ResourceType.brimstone;
            }
            else if (whatType < 2.2f)
            {
                rareReward.type = ResourceType.soulStone;
            }
            else if (whatType < 2.5f)
            {
                rareReward.type = ResourceType.irradiatedRunestones;
            }
            else if (whatType < 2.75f)
            {
                rareReward.type = ResourceType.redprints;
            }

            imageToShow = Resources.Load<Sprite>("Icons/Resources/" + rareReward.type.ToString());
            message = "+ " + rareReward.amount.ToString("n0") + " " + rareReward.DisplayName() + ".  " + RandomGenerators.GetExclamation();
            GM.player.GainResource(rareReward, GM);
            GM.player.curMap.AddToResourceRewards(rareReward);
        }
        else if (type == RoamerType.artifactCharge)
        {
            // Only one artifact that is currently charging gets the charge; with none charging,
            // the click gives nothing but a message.
            Artifact arty = GM.artifactManager.GetRandomChargingArtifact();

            if (arty != null)
            {
                float timeSeconds = 1800f;
                arty.GainCharge(timeSeconds, 1, GM);
                imageToShow = Resources.Load<Sprite>("Icons/Resources/artifact");
                message = "One of your artifacts just got a bit of charge!  " + RandomGenerators.GetExclamation();
            }
            else
            {
                imageToShow = Resources.Load<Sprite>("Icons/UI/nope");
                message = "Taht would have charged an artifact, but you have none charging!  " + RandomGenerators.GetInsult();
            }
        }

        // Every branch except monster and new event ends here with a 2-second message and icon.
        if (foughtEnemy == false)
        {
            GM.exploreManager.ExploreMessage(message, imageToShow, 2f);
        }
    }

    /// <summary>
    /// Hides the roamer without moving it: it turns off clicking, resets acceleration so the next
    /// spawn starts slow, and stops Update from moving it.
    /// </summary>
    public void StopRoamer()
    {
        gameObject.GetComponent<Button>().interactable = false;
        acceleration = 0f;
        started = false;
        roamerImage.color = Color.clear;
    }

    /// <summary>
    /// Returns the text after its first 16 characters; Substring throws if the input is shorter
    /// than that.
    /// </summary>
    public string StripString(string input)
    {
        string outputString = input.Substring(16);
        return outputString;
    }

    /// <summary>
    /// Rolls one axis speed and, as a side effect, a new spin. Particles get ±15 per tick, and
    /// every other type gets ±10.
    /// </summary>
    public float NewVelocity()
    {
        rotation3 = UnityEngine.Random.Range(-10f, 10f);

        if (type == RoamerType.particle)
        {
            return UnityEngine.Random.Range(-15f, 15f);
        }
        else
        {
            return UnityEngine.Random.Range(-10f, 10f);
        }
    }

    /// <summary>
    /// Adds the acceleration to each axis's speed in the direction it already moves, so speed only
    /// grows; a velocity of exactly 0 is pushed negative.
    /// </summary>
    public void ApplyAcceleration()
    {
        if (velocityX > 0)
        {
            velocityX += acceleration;
        }
        else
        {
            velocityX -= acceleration;
        }

        if (velocityY > 0)
        {
            velocityY += acceleration;
        }
        else
        {
            velocityY -= acceleration;
        }
    }
}
