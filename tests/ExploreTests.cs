/*
 * Drives exploration through a Game wrapper by advancing simulated time one second at a time. Play
 * is the shared clock: it waits a second, closes any plot panel that would pause the game, and
 * stops early once a predicate holds. Most tests start from EnterMap, which returns a game already
 * inside overworld 1. They then play until Fight yields a battle, or until the active event
 * clears, and assert on player, hero, map metrics and UI state. Each test ends with
 * game.NoExceptions().
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Choosing and entering an area, exploring, automatic combat, loot and XP, flee/wipe/auto-rerun, the bestiary.
public class ExploreTests
{
    // Runs game time as a player would leave it running, closing each plot panel that pauses the game.
    static void Play(Game game, float seconds, Func<bool> until = null)
    {
        // The predicate is checked before each one-second step, so a condition that already holds
        // costs no time. The loop also ends quietly once seconds steps have run, so callers assert
        // the condition again afterwards to catch a timeout.
        for (float t = 0; t < seconds && (until == null || !until()); t += 1)
        {
            game.Wait(1);
            // Closing after every wait means a panel raised during the final second is also closed
            // before Play returns.
            game.ClosePlots();
        }
    }

    // A new game, hero 1 sent into overworld 1 through the map selection screen.
    static Game EnterMap()
    {
        Game game = new Game();
        // Loading the window fills mapNodes. Index 0 is overworld 1, the only node a new game
        // shows as enabled.
        game.GM.mapSelectionMgr.LoadMapSelectionWindow();
        game.GM.mapSelectionMgr.mapNodes[0].SelectOverworld();
        game.GM.exploreManager.ExploreMapButtonClick();
        return game;
    }

    /// <summary>
    /// Null both when no event is active and when the active event is not a battle, so "Fight(game)
    /// != null" waits specifically for combat.
    /// </summary>
    static Battle Fight(Game game) => game.GM.exploreManager.activeEvent?.battle;

    [Fact]
    public void ChooseAndEnterAnArea()
    {
        Game game = new Game();
        GameManager GM = game.GM;
        GM.mapSelectionMgr.LoadMapSelectionWindow();
        Assert.True(GM.mapSelectionMgr.mapNodes[0].mapNode.gameObject.activeSelf);
        Assert.False(GM.mapSelectionMgr.mapNodes[1].mapNode.gameObject.activeSelf);  // map 2 still locked
        GM.mapSelectionMgr.mapNodes[0].SelectOverworld();
        Assert.Equal("Turdtorial Area", GM.mapSelectionMgr.mapNameText.text);
        Assert.True(GM.mapSelectionMgr.enterAreaButton.interactable);
        GM.mapSelectionMgr.ShowMapDrops();
        Assert.True(GM.mapSelectionMgr.consumablesFoundBoxes[0].gameObject.activeSelf);
        GM.mapSelectionMgr.ShowMapStats();
        Assert.StartsWith("Never Attempted", GM.mapSelectionMgr.mapStatisticsText.text);
        GM.exploreManager.ExploreMapButtonClick();
        Assert.True(GM.exploreManager.inMap);
        Assert.Equal("overworld 1-1: Turdtorial Area", GM.exploreManager.mapHeader.text);
        game.NoExceptions();
    }

    [Fact]
    public void ExploreWavesEventsAndBoost()
    {
        Game game = EnterMap();
        GameManager GM = game.GM;
        // The remaining boost time is recorded next so the run can show that the boost timer is
        // consumed while exploring.
        GM.exploreManager.ToggleAutoSetting("speed");
        Assert.True(GM.player.exploreSpeedBoostActive);
        float boostLeft = GM.player.exploreSpeedBoostTimeLeft;
        int events = 0;
        Play(game, 600, () =>
        {
            // This counts seconds spent inside a non-battle event, not distinct events; any
            // positive count shows that at least one was met before wave 2.
            if (GM.exploreManager.activeEvent != null && GM.exploreManager.activeEvent.battle == null) events++;
            return GM.player.curMap.currentWave == 2;
        });
        Assert.Equal(2, GM.player.curMap.currentWave);
        Assert.True(events > 0);
        Assert.True(GM.player.exploreSpeedBoostTimeLeft < boostLeft);
        game.NoExceptions();
    }

    [Fact]
    public void InterventionOnMapTwo()
    {
        Game game = new Game();
        GameManager GM = game.GM;
        // The plot panel is opened directly, and the one-second Play lets its close run before the
        // map selection is used.
        GM.GeneratePlotBox(27);  // clearing dungeon 1 shows plot 27, which opens map 2
        Play(game, 1);
        GM.mapSelectionMgr.LoadMapSelectionWindow();
        GM.mapSelectionMgr.mapNodes[1].SelectOverworld();
        GM.exploreManager.ExploreMapButtonClick();
        GameFeature interventions = GM.player.GetFeature(Feature.interventions);
        // Both conditions are needed: the intervene button is asserted next and depends on the
        // feature being unlocked during a live battle.
        Play(game, 600, () => interventions.unlocked && Fight(game) != null);
        Assert.True(GM.exploreManager.interveneButton.gameObject.activeSelf);
        GM.combat.ShowInterventionWindow();
        GM.combat.SelectIntervention(1);  // Definite Defenzor, 1 IP
        Assert.True(GM.combat.interveneButton.interactable);
        GM.combat.QueueIntervention();
        // The metric rises only when the queued intervention actually executes in battle, so the
        // wait covers the queue delay.
        Play(game, 120, () => GM.player.metrics.GetMetricValue(MetricType.interventions) > 0);
        Assert.Equal(1, GM.player.metrics.GetMetricValue(MetricType.interventions));
        Assert.True(interventions.XPforLastLevel < 1);
        game.NoExceptions();
    }

    [Fact]
    public void AutomaticCombatWithSkillsTogglesAndStances()
    {
        Game game = EnterMap();
        GameManager GM = game.GM;
        Hero hero = GM.player.heroes[0];
        hero.currentClass.GainClassExp(150, hero, GM.player.GetBuilding(65), GM);  // class level 2: learns skill 6, equipped in holder 0
        Assert.Equal(1, hero.EquippedSkillCount());
        // One toggle moves the priority from its new-game setting to Strong; one toggle of items
        // turns automatic item use off.
        GM.exploreManager.ToggleAutoSetting("priority");
        Assert.Equal(CombatPriority.Strong, GM.player.combatPriority);
        GM.exploreManager.ToggleAutoSetting("items");
        Assert.False(GM.player.autoItems);
        // The stance is changed inside a battle, because the battle slots belong to the fight on
        // screen.
        Play(game, 300, () => Fight(game) != null);
        GM.exploreUI.heroBattleSlots[0].ChangeStance(2);  // fire stance: half the actions are skills
        Assert.Equal(2, hero.currentBattleStance);
        bool enemyCast = false;
        // The |= latches enemyCast, because an enemy's pendingSkill is set only for part of a
        // fight. "== true" turns a null (no battle) into false. The loop ends once an enemy has
        // cast at some point, the hero has used a skill and the event has cleared.
        Play(game, 900, () => (enemyCast |= Fight(game)?.battleEnemies.Any(e => e.pendingSkill != null) == true)
            && hero.metrics.GetMetricValue(MetricType.skillUsed) > 0 && GM.exploreManager.activeEvent == null);
        Assert.True(enemyCast);
        Assert.True(hero.metrics.GetMetricValue(MetricType.skillUsed) > 0);
        Assert.True(hero.metrics.GetMetricValue(MetricType.damageDealt) > 0);
        game.NoExceptions();
    }

    [Fact]
    public void UtilityStanceWithNothingUsableInTheBag()
    {
        Game game = EnterMap();
        Hero hero = game.GM.player.heroes[0];
        Play(game, 300, () => Fight(game) != null);
        hero.GetStance(hero.currentBattleStance).currentDuration = 200;  // held for minutes: the change gives its effect
        game.GM.exploreUI.heroBattleSlots[0].ChangeStance(3);  // utility uses bag items (Hero.cs:448); the bag holds none
        Assert.Equal(3, hero.currentBattleStance);
        Assert.Equal(0, hero.queuedBattleItemID);
        game.NoExceptions();
    }

    [Fact]
    public void SkillDamageTargetsAndCooldowns()
    {
        Game game = EnterMap();
        GameManager GM = game.GM;
        Hero hero = GM.player.heroes[0];
        Play(game, 300, () => Fight(game) != null);
        Enemy enemy = Fight(game).battleEnemies[0];
        // a skill's power multiplies its damage (ExecuteSkills.SkillDamageCharacter)
        SkillData data = GM.combat.GetSkillData(6);
        // The two calls differ only in the effect's power, 1 against 3, so the ratio should be
        // near 3. The 2.4 to 3.7 band is checked rather than exact equality.
        double weak = GM.combat.executeSkills.SkillDamageCharacter(hero, enemy, data, new SkillEffect(SkillEffectType.damage, SkillEffectTargetType.adversary, 1, 1), 1, 1, true);
        double strong = GM.combat.executeSkills.SkillDamageCharacter(hero, enemy, data, new SkillEffect(SkillEffectType.damage, SkillEffectTargetType.adversary, 3, 1), 1, 1, true);
        Assert.InRange(strong / weak, 2.4, 3.7);
        // each enemy cools down its own skills
        Assert.DoesNotContain(enemy.equippedSkills[0], GM.enemyDB.GetEnemy(enemy.enemyID).skills);
        // the Scattershot Blunderbuss (123) finds its extra targets among the enemies, never the heroes
        hero.LearnSkill(GM.combat.GetSkillData(123));
        // There are 40 casts, with the hero's HP compared around each one. An extra target landing
        // on the hero in any cast would change the HP and fail the equality.
        for (int i = 0; i < 40; i++)
        {
            double hp = hero.GetStat(Stats.maxHP).amountLeft;
            hero.pendingSkill = hero.GetSkill(123);
            GM.combat.executeSkills.UseCombatSkill(hero);
            Assert.Equal(hp, hero.GetStat(Stats.maxHP).amountLeft);
            // All enemies are revived after every cast so the next one again has the full set of
            // enemy targets.
            Fight(game).battleEnemies.ForEach(e => e.Ressurect(GM.exploreUI));
        }
        // a bomb with double damage (skill 1115) hits harder than a plain hit
        enemy.equippedSkills = new System.Collections.Generic.List<Skill> { new Skill(GM.combat.GetSkillData(1115)) };
        // This is the baseline: the ordinary damage the enemy's aptitude does against the hero's
        // defense.
        double plain = GM.combat.CalculateDamage(enemy.GetEffectiveStat(Stats.aptitude, GM), hero.GetEffectiveStat(Stats.defense, GM));
        StatusEffect bomb = null;
        // The bomb status may not land on every cast, so up to 40 casts are tried. If none lands,
        // bomb stays null and the assertion below throws.
        for (int i = 0; i < 40 && bomb == null; i++)
        {
            enemy.pendingSkill = enemy.equippedSkills[0];
            GM.combat.executeSkills.UseCombatSkill(enemy);
            bomb = hero.GetStatusEffect(StatusEffects.bomb);
        }
        Assert.True(bomb.bombDamage > plain * 1.4);
        game.NoExceptions();
    }

    [Fact]
    public void LootAndXP()
    {
        Game game = EnterMap();
        GameManager GM = game.GM;
        Hero hero = GM.player.heroes[0];
        Play(game, 300, () => Fight(game) != null);
        double before = GM.player.GetResource(ResourceType.mullets).amount;  // 10 from a new game, and what an event before the fight gave
        // The reward window opens when the fight's rewards are paid, so the hero XP, class XP and
        // mullets can be checked at that point.
        Play(game, 120, () => GM.exploreManager.activeEvent?.rewardWindowActive == true);
        Assert.True(hero.exp > 0);
        Assert.True(hero.currentClass.exp > 0);
        Resource mullets = GM.exploreManager.activeEvent.rewardResources.First(r => r.type == ResourceType.mullets);
        // The player's mullets must equal the earlier amount plus exactly the shown reward,
        // compared to 6 decimal places. First throws if no mullet reward was given.
        Assert.Equal(before + mullets.amount, GM.player.GetResource(ResourceType.mullets).amount, 6);
        Assert.True(GM.combat.combatRewardBoxes[0].gameObject.activeSelf);
        Assert.Equal(DisplayConversions.ConvertNumberForDisplay(mullets.amount), GM.combat.combatRewardBoxes[0].quantityText.text);
        game.NoExceptions();
    }

    [Fact]
    public void FleeFromTheMapAndFromABattle()
    {
        Game game = EnterMap();
        GameManager GM = game.GM;
        Play(game, 300, () => Fight(game) != null);
        GM.exploreManager.FleeButtonPressed();  // in battle: a timer, then a roll
        Assert.True(GM.combat.attemptingToFlee);
        // This waits for the flee roll to resolve, whichever way it goes. The next wait then lets
        // either the escape or the rest of the battle clear the event.
        Play(game, 120, () => !GM.combat.attemptingToFlee);
        Play(game, 300, () => GM.exploreManager.activeEvent == null);
        GM.exploreManager.FleeButtonPressed();  // out of battle: back to the map selection, progress lost
        Assert.False(GM.exploreManager.inMap);
        Assert.Null(GM.player.curMap);
        // Leaving out of battle resets the map's own progress back to wave 1.
        Assert.Equal(1, GM.mapDB.FindAreaMap(1).currentWave);
        game.NoExceptions();
    }

    [Fact]
    public void PartyWipeBribeAndReturn()
    {
        Game game = new Game();
        GameManager GM = game.GM;
        GM.mapDB.FindAreaMap(6).Unlock();  // as the cartographer opens a map (Cartographer.cs:286): far too strong for hero 1
        GM.mapSelectionMgr.LoadMapSelectionWindow();
        // After one page advance, node 0 is the first node of the next page, which is how the
        // unlocked map is reached.
        GM.mapSelectionMgr.AdvancePage();
        GM.mapSelectionMgr.mapNodes[0].SelectOverworld();
        GM.exploreManager.ExploreMapButtonClick();
        Play(game, 900, () => GM.exploreManager.wipedOut);
        Assert.True(GM.exploreManager.wipedOut);
        Assert.InRange(GM.player.wipeoutTimer, 290f, 300f);  // 5 minutes for the first wipe of the day
        // The platinum mullets pay for the bribe below.
        GM.player.GainResource(ResourceType.platinumMullets, 10, GM);
        GM.exploreManager.SetWipeoutReturnSetting();  // return one level lower
        float timer = GM.player.wipeoutTimer;
        GM.exploreManager.BribeNinjas();
        // The bribe halves the remaining wipe timer exactly.
        Assert.Equal(timer / 2, GM.player.wipeoutTimer);
        // From at most 300 s, halved to at most 150 s, 160 s of play is enough for the timer to
        // run out and the party to return.
        Play(game, 160);
        Assert.False(GM.exploreManager.wipedOut);
        // Return is one level lower, so after a wipe on the map at level 6 the party comes back at
        // level 5.
        Assert.Equal(5, GM.player.curMap.mapLevel);
        Assert.NotEqual(CombatStatus.dead, GM.player.heroes[0].status);
        game.NoExceptions();
    }

    [Fact]
    public void MapCompletionThenAutoRerunWithResupply()
    {
        Game game = EnterMap();
        GameManager GM = game.GM;
        Map map = GM.mapDB.FindAreaMap(1);
        // Completing the map's last wave takes the party out of the map, which ends this wait.
        Play(game, 3000, () => !GM.exploreManager.inMap);
        Assert.Equal(1, map.metrics.GetMetricValue(MetricType.completions));
        Assert.True(map.metrics.GetMetricValue(MetricType.matsDropped) + map.metrics.GetMetricValue(MetricType.consumablesDropped) > 0);
        Assert.NotEmpty(GM.player.consumableInventory.Concat(GM.player.materialsInventory));
        GM.mapSelectionMgr.LoadMapSelectionWindow();
        Assert.True(GM.mapSelectionMgr.mapNodes[0].dungeonButton.interactable);  // its last wave found dungeon 1's entrance
        GM.mapSelectionMgr.mapNodes[0].SelectOverworld();
        Assert.True(GM.mapSelectionMgr.autoRerunButton.gameObject.activeSelf);
        GM.mapSelectionMgr.ToggleAutoRerun();
        Assert.Equal("ON", GM.mapSelectionMgr.autoRerunButtonText.text);
        GM.exploreManager.ExploreMapButtonClick();
        // With auto-rerun on, a second completion keeps the party in the map and starts a resupply
        // phase instead of leaving.
        Play(game, 3000, () => GM.exploreManager.resupplyActive);
        Assert.Equal(2, map.metrics.GetMetricValue(MetricType.completions));
        Assert.True(GM.exploreManager.inMap);
        float left = GM.exploreManager.resupplyTimer;
        // Clicking the first resupply roamer must cut more than 2 s from the resupply timer.
        GM.exploreManager.resupplyRoamer[0].ClickRoamer();
        Assert.True(GM.exploreManager.resupplyTimer < left - 2);
        // After resupply the same map restarts at wave 1. A further 60 s then shows the wave's
        // effort being spent, which means exploring has resumed.
        Play(game, 200, () => !GM.exploreManager.resupplyActive);
        Assert.Equal(1, map.currentWave);
        Assert.Equal(GM.player.curMap, map);
        Play(game, 60);
        Assert.True(map.currentWaveEffortLeft < map.currentWaveEffort);
        game.NoExceptions();
    }

    [Fact]
    public void BestiaryListsTheEnemiesKilled()
    {
        Game game = EnterMap();
        GameManager GM = game.GM;
        // This waits until any bestiary entry has a kill, so the chosen entry's family and slot
        // exist in the panel.
        Play(game, 300, () => GM.player.beastiary.Any(b => b.metrics.GetMetricValue(MetricType.kills) > 0));
        EnemyKillInfo entry = GM.player.beastiary.First(b => b.metrics.GetMetricValue(MetricType.kills) > 0);
        EnemyData enemy = GM.enemyDB.GetEnemy(entry.enemyID);
        BestiaryManager bestiary = game.Get<BestiaryManager>();
        bestiary.LoadBeastiaryPanel();
        bestiary.LoadFamily(enemy.family.ToString());
        BeastiarySlot slot = bestiary.beastiarySlots.First(s => s.gameObject.activeSelf && s.enemy.id == enemy.id);
        Assert.True(slot.loadDetailsButton.interactable);
        slot.LoadDetails();
        Assert.Equal(enemy.name, bestiary.selectEnemyText.text);
        // The kill count is expected as the second line of the kill statistics text.
        Assert.Equal(entry.metrics.GetMetricValue(MetricType.kills).ToString(), bestiary.killStatsText.text.Split('\n')[1]);
        game.NoExceptions();
    }

    // Each kind's own effect, read when its timer ends (the kinds with one whatever the state: no healing without a wound)
    [Fact]
    public void EachMapEventKindGivesItsEffect()
    {
        Game game = EnterMap();
        GameManager GM = game.GM;
        Hero hero = GM.player.heroes[0];
        // This sums every resource, so a gain of any resource type counts as the event's effect.
        double Held() => GM.player.resources.Sum(r => r.amount);
        var kinds = new (EventType kind, Func<double> effect)[] { (EventType.treasure, Held), (EventType.airship, Held),
            (EventType.blacksmith, Held), (EventType.breakpots, Held), (EventType.rummage, Held), (EventType.training, () => hero.exp),
            (EventType.boost, () => GM.player.globalHeroBuffs.Count), (EventType.enemyDebuff, () => GM.player.globalEnemyBuffs.Count),
            (EventType.burialGround, () => GM.player.materialsInventory.Sum(i => i.quantity)) };
        // For each kind, the loop waits for an idle explorer, snapshots the measure, forces the
        // event, waits for it to finish and requires a strict increase. The kind name is shown on
        // failure.
        foreach (var (kind, effect) in kinds)
        {
            // The forced event starts only once any current event, battles included, has ended, so
            // its effect is not mixed with another's.
            Play(game, 300, () => GM.exploreManager.activeEvent == null);
            double before = effect();
            GM.exploreManager.StartEvent(kind);
            Play(game, 120, () => GM.exploreManager.activeEvent == null);
            Assert.True(effect() > before, kind.ToString());
        }
        GM.exploreManager.SetUpOnStartup();  // as a wipe's return does, with the wizard's buff box showing
        game.NoExceptions();
    }

    // Each kind's own effect (AP restores nothing at full AP, an artifact charge needs a charging artifact)
    [Fact]
    public void EachRoamerKindGivesItsEffect()
    {
        Game game = EnterMap();
        GameManager GM = game.GM;
        Roamer roamer = game.Get<Roamer>();
        Hero hero = GM.player.heroes[0];
        Stat hp = hero.GetStat(Stats.maxHP);
        double Held() => GM.player.resources.Sum(r => r.amount);
        double Dropped(MetricType metric) => GM.player.curMap.metrics.GetMetricValue(metric);
        double Event() => GM.exploreManager.activeEvent == null ? 0 : 1;
        // Damage is measured as negative HP, so a loss of HP reads as an increase, like every
        // other kind here. The monster and newEvent kinds count 1 while an event is active.
        var kinds = new (RoamerType kind, Func<double> effect)[] { (RoamerType.damage, () => -hp.amountLeft),
            (RoamerType.HP, () => hp.amountLeft), (RoamerType.mullets, Held), (RoamerType.particle, Held), (RoamerType.treasure, Held),
            (RoamerType.mapFragment, Held), (RoamerType.blackmithMats, Held), (RoamerType.rareMat, Held),
            (RoamerType.consumable, () => Dropped(MetricType.consumablesDropped)), (RoamerType.material, () => Dropped(MetricType.matsDropped)),
            (RoamerType.equipment, () => Dropped(MetricType.equipmentDropped)), (RoamerType.exploreSpeed, () => GM.exploreManager.exploreBoostTime),
            (RoamerType.buff, () => hero.buffs.Count + GM.player.globalHeroBuffs.Count), (RoamerType.statusEffect, () => hero.statusEffects.Count),
            (RoamerType.monster, Event), (RoamerType.newEvent, Event) };
        foreach (var (kind, effect) in kinds)
        {
            // Kinds that start an event are followed by this wait on the next pass, so each roamer
            // is clicked while exploring is idle.
            Play(game, 300, () => GM.exploreManager.activeEvent == null);
            roamer.StartRoamer(kind);
            // The snapshot is taken after the roamer appears and before the click, so only the
            // click's effect is measured.
            double before = effect();
            roamer.ClickRoamer();
            Assert.True(effect() > before, kind.ToString());
        }
        game.NoExceptions();
    }

    // A hit on the last hero of two splashes a quarter of it onto its one neighbour, and nothing beyond the party
    [Fact]
    public void SplashOnTheLastHeroOfASmallParty()
    {
        Game game = EnterMap();
        GameManager GM = game.GM;
        Building tavern = GM.player.GetBuilding(10);
        tavern.FinishConstruction();  // the tavern built (BuildingSlot.cs:124-125), then a second hero hired there
        GM.fortress.FinishConstruction(tavern);
        // The platinum mullets pay for hiring the second hero.
        GM.player.GainResource(ResourceType.platinumMullets, 100, GM);
        GM.tavern.SelectHero(0);
        GM.tavern.HireHero();
        // The new hero must be the selected one for its activity to be set to exploring, which
        // puts it into the party.
        GM.heroManager.selectedHero = GM.player.heroes[1];
        GM.heroManager.SetHeroActivity(Activities.explore);
        Play(game, 300, () => Fight(game) != null);
        // With two heroes, index 1 is the last and index 0 is its only neighbour.
        Hero neighbour = Fight(game).battleHeroes[0];
        Stat hp = neighbour.GetStat(Stats.maxHP);
        double before = hp.amountLeft;
        // Each call may splash or not, so up to 80 calls are made. The loop stops at the first
        // change in the neighbour's HP.
        for (int i = 0; i < 80 && hp.amountLeft == before; i++)  // a 10% chance each
            GM.combat.CheckForSplashDamage(Fight(game).battleEnemies[0], Fight(game).battleHeroes[1], 8);
        // Worked number: a hit of 8 splashes a quarter, 2, so the neighbour's HP falls by exactly
        // 2.
        Assert.Equal(before - 2, hp.amountLeft, 6);
        game.NoExceptions();
    }

    [Fact]
    public void AirshipEventPaysItsPartsOnce()
    {
        Game game = EnterMap();
        GameManager GM = game.GM;
        Play(game, 300, () => GM.exploreManager.activeEvent == null);
        GM.exploreManager.StartEvent(EventType.airship);
        Event airship = GM.exploreManager.activeEvent;
        Play(game, 120, () => GM.exploreManager.activeEvent == null);
        // Single requires exactly one reward resource.
        Resource part = airship.rewardResources.Single();
        // The player must then hold exactly that part's amount. If the event paid twice, the
        // holding would be double the reward.
        Assert.Equal(part.amount, GM.player.GetResource(part.type).amount, 6);
        game.NoExceptions();
    }
}
