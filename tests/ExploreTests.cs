using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Issue 8: choosing and entering an area, exploring, automatic combat, loot and XP, flee/wipe/auto-rerun, the bestiary.
public class ExploreTests
{
    // Runs game time as a player would leave it running, closing each plot panel that pauses the game.
    static void Play(Game game, float seconds, Func<bool> until = null)
    {
        for (float t = 0; t < seconds && (until == null || !until()); t += 1)
        {
            game.Wait(1);
            PlotPanel plot;
            while (game.GM.plotBoxOpen && (plot = UnityEngine.Object.FindObjectOfType<PlotPanel>()) != null)
            {
                plot.CloseBox();
                game.Frames(1);
            }
        }
    }

    // A new game, hero 1 sent into overworld 1 through the map selection screen.
    static Game EnterMap()
    {
        Game game = new Game();
        game.GM.mapSelectionMgr.LoadMapSelectionWindow();
        game.GM.mapSelectionMgr.mapNodes[0].SelectOverworld();
        game.GM.exploreManager.ExploreMapButtonClick();
        return game;
    }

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
        GM.exploreManager.ToggleAutoSetting("speed");
        Assert.True(GM.player.exploreSpeedBoostActive);
        float boostLeft = GM.player.exploreSpeedBoostTimeLeft;
        int events = 0;
        Play(game, 600, () =>
        {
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
        GM.mapDB.FindAreaMap(2).unlocked = true;  // as clearing dungeon 1 does (plot 27)
        GM.mapSelectionMgr.LoadMapSelectionWindow();
        GM.mapSelectionMgr.mapNodes[1].SelectOverworld();
        GM.exploreManager.ExploreMapButtonClick();
        GameFeature interventions = GM.player.GetFeature(Feature.interventions);
        Play(game, 600, () => interventions.unlocked && Fight(game) != null);
        Assert.True(GM.exploreManager.interveneButton.gameObject.activeSelf);
        GM.combat.ShowInterventionWindow();
        GM.combat.SelectIntervention(1);  // Definite Defenzor, 1 IP
        Assert.True(GM.combat.interveneButton.interactable);
        GM.combat.QueueIntervention();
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
        GM.exploreManager.ToggleAutoSetting("priority");
        Assert.Equal(CombatPriority.Strong, GM.player.combatPriority);
        GM.exploreManager.ToggleAutoSetting("items");
        Assert.False(GM.player.autoItems);
        Play(game, 300, () => Fight(game) != null);
        GM.exploreUI.heroBattleSlots[0].ChangeStance(2);  // fire stance: half the actions are skills
        Assert.Equal(2, hero.currentBattleStance);
        bool enemyCast = false;
        Play(game, 900, () => (enemyCast |= Fight(game)?.battleEnemies.Any(e => e.pendingSkill != null) == true)
            && hero.metrics.GetMetricValue(MetricType.skillUsed) > 0 && GM.exploreManager.activeEvent == null);
        Assert.True(enemyCast);
        Assert.True(hero.metrics.GetMetricValue(MetricType.skillUsed) > 0);
        Assert.True(hero.metrics.GetMetricValue(MetricType.damageDealt) > 0);
        game.NoExceptions();
    }

    [Fact]
    public void StancesUnlockedLaterWorkInCombat()
    {
        Game game = EnterMap();
        GameManager GM = game.GM;
        Hero hero = GM.player.heroes[0];
        hero.GetStance(7).Unlock();  // as permanent talent 75 does
        Play(game, 300, () => Fight(game) != null);
        GM.exploreUI.heroBattleSlots[0].ShowStancePanel();
        GM.exploreUI.heroBattleSlots[0].ChangeStance(7);  // meditative: waits and defends
        bool defended = false;
        Play(game, 300, () => (defended |= hero.status == CombatStatus.defending) && GM.exploreManager.activeEvent == null);
        Assert.True(defended);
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
        double weak = GM.combat.executeSkills.SkillDamageCharacter(hero, enemy, data, new SkillEffect(SkillEffectType.damage, SkillEffectTargetType.adversary, 1, 1), 1, 1, true);
        double strong = GM.combat.executeSkills.SkillDamageCharacter(hero, enemy, data, new SkillEffect(SkillEffectType.damage, SkillEffectTargetType.adversary, 3, 1), 1, 1, true);
        Assert.InRange(strong / weak, 2.4, 3.7);
        // each enemy cools down its own skills
        Assert.DoesNotContain(enemy.equippedSkills[0], GM.enemyDB.GetEnemy(enemy.enemyID).skills);
        // the Scattershot Blunderbuss (123) finds its extra targets among the enemies, never the heroes
        hero.LearnSkill(GM.combat.GetSkillData(123));
        for (int i = 0; i < 40; i++)
        {
            double hp = hero.GetStat(Stats.maxHP).amountLeft;
            hero.pendingSkill = hero.GetSkill(123);
            GM.combat.executeSkills.UseCombatSkill(hero);
            Assert.Equal(hp, hero.GetStat(Stats.maxHP).amountLeft);
            Fight(game).battleEnemies.ForEach(e => e.Ressurect(GM.exploreUI));
        }
        // a bomb with double damage (skill 1115) hits harder than a plain hit
        enemy.equippedSkills = new System.Collections.Generic.List<Skill> { new Skill(GM.combat.GetSkillData(1115)) };
        double plain = GM.combat.CalculateDamage(enemy.GetEffectiveStat(Stats.aptitude, GM), hero.GetEffectiveStat(Stats.defense, GM));
        StatusEffect bomb = null;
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
    public void LootXPAndMapCompletion()
    {
        Game game = EnterMap();
        GameManager GM = game.GM;
        Hero hero = GM.player.heroes[0];
        Play(game, 300, () => Fight(game) != null);
        Play(game, 120, () => GM.exploreManager.activeEvent?.rewardWindowActive == true);
        Assert.True(hero.exp > 0);
        Assert.True(hero.currentClass.exp > 0);
        Resource mullets = GM.exploreManager.activeEvent.rewardResources.First(r => r.type == ResourceType.mullets);
        Assert.Equal(10 + mullets.amount, GM.player.GetResource(ResourceType.mullets).amount, 6);  // a new game starts with 10
        Assert.True(GM.combat.combatRewardBoxes[0].gameObject.activeSelf);
        Assert.Equal(DisplayConversions.ConvertNumberForDisplay(mullets.amount), GM.combat.combatRewardBoxes[0].quantityText.text);
        Map map = GM.mapDB.FindAreaMap(1);
        Play(game, 3000, () => map.metrics.GetMetricValue(MetricType.completions) > 0);
        Assert.Equal(1, map.metrics.GetMetricValue(MetricType.completions));
        Assert.True(map.metrics.GetMetricValue(MetricType.matsDropped) + map.metrics.GetMetricValue(MetricType.consumablesDropped) > 0);
        Assert.NotEmpty(GM.player.consumableInventory.Concat(GM.player.materialsInventory));
        Assert.True(GM.mapDB.FindDungeonMap(1).unlocked);
        Assert.False(GM.exploreManager.inMap);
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
        Play(game, 120, () => !GM.combat.attemptingToFlee);
        Play(game, 300, () => GM.exploreManager.activeEvent == null);
        GM.exploreManager.FleeButtonPressed();  // out of battle: back to the map selection, progress lost
        Assert.False(GM.exploreManager.inMap);
        Assert.Null(GM.player.curMap);
        Assert.Equal(1, GM.mapDB.FindAreaMap(1).currentWave);
        game.NoExceptions();
    }

    [Fact]
    public void PartyWipeBribeAndReturn()
    {
        Game game = new Game();
        GameManager GM = game.GM;
        GM.mapDB.FindAreaMap(6).unlocked = true;  // as the cartographer would: far too strong for hero 1
        GM.mapSelectionMgr.LoadMapSelectionWindow();
        GM.mapSelectionMgr.AdvancePage();
        GM.mapSelectionMgr.mapNodes[0].SelectOverworld();
        GM.exploreManager.ExploreMapButtonClick();
        Play(game, 900, () => GM.exploreManager.wipedOut);
        Assert.True(GM.exploreManager.wipedOut);
        Assert.InRange(GM.player.wipeoutTimer, 290f, 300f);  // 5 minutes for the first wipe of the day
        GM.player.GainResource(ResourceType.platinumMullets, 10, GM);
        GM.exploreManager.SetWipeoutReturnSetting();  // return one level lower
        float timer = GM.player.wipeoutTimer;
        GM.exploreManager.BribeNinjas();
        Assert.Equal(timer / 2, GM.player.wipeoutTimer);
        Play(game, 160);
        Assert.False(GM.exploreManager.wipedOut);
        Assert.Equal(5, GM.player.curMap.mapLevel);
        Assert.NotEqual(CombatStatus.dead, GM.player.heroes[0].status);
        game.NoExceptions();
    }

    [Fact]
    public void AutoRerunWithResupply()
    {
        Game game = EnterMap();
        GameManager GM = game.GM;
        Map map = GM.mapDB.FindAreaMap(1);
        Play(game, 3000, () => !GM.exploreManager.inMap);
        GM.mapSelectionMgr.LoadMapSelectionWindow();
        GM.mapSelectionMgr.mapNodes[0].SelectOverworld();
        Assert.True(GM.mapSelectionMgr.autoRerunButton.gameObject.activeSelf);
        GM.mapSelectionMgr.ToggleAutoRerun();
        Assert.Equal("ON", GM.mapSelectionMgr.autoRerunButtonText.text);
        GM.exploreManager.ExploreMapButtonClick();
        Play(game, 3000, () => GM.exploreManager.resupplyActive);
        Assert.Equal(2, map.metrics.GetMetricValue(MetricType.completions));
        Assert.True(GM.exploreManager.inMap);
        float left = GM.exploreManager.resupplyTimer;
        GM.exploreManager.resupplyRoamer[0].ClickRoamer();
        Assert.True(GM.exploreManager.resupplyTimer < left - 2);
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
        Assert.Equal(entry.metrics.GetMetricValue(MetricType.kills).ToString(), bestiary.killStatsText.text.Split('\n')[1]);
        game.NoExceptions();
    }

    [Fact]
    public void EveryMapEventKindCompletes()
    {
        Game game = EnterMap();
        GameManager GM = game.GM;
        EventType[] kinds = { EventType.healer, EventType.treasure, EventType.teacher, EventType.training, EventType.boost, EventType.activityBoost,
            EventType.airship, EventType.apGenerator, EventType.blacksmith, EventType.breakpots, EventType.burialGround, EventType.consumables,
            EventType.enemyDebuff, EventType.rummage, EventType.tavernRefresh };
        foreach (EventType kind in kinds)
        {
            Play(game, 300, () => GM.exploreManager.activeEvent == null);
            GM.exploreManager.StartEvent(kind);
            Assert.Equal(kind, GM.exploreManager.activeEvent.eventType);
            double fragments = GM.player.GetResource(ResourceType.mapFragments).amount;
            Play(game, 120, () => GM.exploreManager.activeEvent == null);
            Assert.Null(GM.exploreManager.activeEvent);
            if (kind == EventType.breakpots)
                Assert.True(GM.player.GetResource(ResourceType.mapFragments).amount > fragments);  // "+N - You found something in one of the pots"
        }
        GM.exploreManager.SetUpOnStartup();  // as a wipe's return does, with the wizard's buff box showing
        game.NoExceptions();
    }

    [Fact]
    public void EveryRoamerKindCanBeClicked()
    {
        Game game = EnterMap();
        GameManager GM = game.GM;
        Roamer roamer = game.Get<Roamer>();
        foreach (RoamerType kind in Enum.GetValues(typeof(RoamerType)))
        {
            if (kind == RoamerType.random || kind == RoamerType.resupplyMinigame) continue;
            Play(game, 300, () => GM.exploreManager.activeEvent == null);
            roamer.StartRoamer(kind);
            roamer.ClickRoamer();
            Assert.True(roamer.clicked);
        }
        game.NoExceptions();
    }

    [Fact]
    public void SplashOnTheLastHeroOfASmallParty()
    {
        Game game = EnterMap();
        GameManager GM = game.GM;
        Hero second = new Hero(GM, false, 1);  // as the tavern hires one
        GM.player.heroes.Add(second);
        GM.heroManager.selectedHero = second;
        GM.heroManager.SetHeroActivity(Activities.explore);
        Play(game, 300, () => Fight(game) != null);
        Assert.Equal(2, Fight(game).battleHeroes.Count);
        Enemy enemy = Fight(game).battleEnemies[0];
        for (int i = 0; i < 80; i++)
            GM.combat.CheckForSplashDamage(enemy, Fight(game).battleHeroes[1], 1);  // a 10% chance each to splash the neighbours
        game.NoExceptions();
    }
}
