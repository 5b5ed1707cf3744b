/*
 * Tests for heroes that drive the game through the same handlers its buttons and panels call, then
 * check both model state and on-screen text. xUnit builds a new instance of this class for each
 * test, so each test gets its own Game: a new temp save folder, a fresh game started through the
 * menu, and a fixed random seed. Most tests build on four helpers. BuildTavern unlocks and
 * constructs the tavern. Hire takes the first offered hero. Details opens one tab of a hero's
 * details panel. Play advances game time while closing pausing plot panels. Each test ends with
 * NoExceptions, which fails if the player loop logged any exception along the way.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tavern, the hero roster and details, activities, levelling, classes, skills and loadouts, talents,
// stances and summons.
public class HeroTests
{
    /// <summary>
    /// Created once per test instance, so no hero, resource or UI state carries over from one test
    /// to the next.
    /// </summary>
    readonly Game game = new Game();
    GameManager GM => game.GM;
    HeroManager heroManager => GM.heroManager;
    /// <summary>
    /// The starting hero is always at index 0; heroes hired later are appended after it, so Hire's
    /// hero becomes heroes[1].
    /// </summary>
    Hero First => GM.player.heroes[0];

    // Runs game time as a player leaves it running, closing each plot panel that pauses the game
    void Play(float seconds, Func<bool> until = null)
    {
        // The loop runs in quarter-second steps and checks until before each step. For example,
        // Play(1) visits t = 0, 0.25, 0.5, 0.75 and 1, closing plots five times and waiting four
        // times: exactly one second. Play(0) never waits and only closes plot panels that are
        // already open. The 0.25 steps are exact in binary, so t reaches seconds without drift.
        for (float t = 0; t <= seconds && (until == null || !until()); t += 0.25f)
        {
            game.ClosePlots();
            // The last pass skips the wait, so it only closes plot panels opened by the previous
            // wait. Total game time is then seconds, not seconds + 0.25.
            if (t < seconds)
                game.Wait(0.25f);
        }
    }

    // The fortress as beating the first miniboss unlocks it (Combat.cs:1772); its first visit unlocks the tavern, then it is built
    void BuildTavern()
    {
        // Play(0) after opening the fortress tab closes any plot panel that the first visit opens.
        // Otherwise that panel would keep GM.plotBoxOpen set while the building slot is used.
        GM.player.GetFeature(Feature.fortress).Unlock(GM, false);
        GM.ChangeTabs(GM.fortressGroup);
        Play(0);
        // The tavern's building slot goes through manage and then construct. The 40 seconds of
        // play give the construction time to finish before callers touch GM.tavern.
        GM.fortress.GetBuildingSlot(GM.player.GetBuilding(10)).PressManageButton();
        GM.fortress.ConstructButtonPressed();
        Play(40);
    }

    // The first offered hero, through the hire button (offered only with the mullets and a free slot)
    Hero Hire()
    {
        GM.tavern.SelectHero(0);
        // Asserting the button state means a call without enough platinum mullets, or without a
        // free slot, fails the test here instead of silently hiring nothing.
        Assert.True(GM.tavern.HireHeroButton.interactable);
        // The hero is read before HireHero because hiring removes it from availableHeroes, which
        // FiredHeroGoesBackToTheTavern and TavernOffersAndHiresAHero both check.
        Hero hero = GM.tavern.selectedHero;
        GM.tavern.HireHero();
        Play(0);
        return hero;
    }

    double Amount(ResourceType type) => GM.player.GetResource(type).amount;

    // The hero's slot in the roster, then a tab of its details panel
    void Details(Hero hero, string panel)
    {
        GM.ChangeTabs(GM.heroesGroup);
        // The roster slot is picked by the hero's position in player.heroes, so this relies on the
        // slots listing heroes in the same order as that list.
        heroManager.heroPanel.GetComponentsInChildren<HeroManagerSlot>()[GM.player.heroes.IndexOf(hero)].ShowMyDetails();
        heroManager.SwitchHeroDetailsPanel(panel);
        Play(0);
    }

    // Class XP, as activities and explore events give it
    void ClassLevelUp() => First.currentClass.GainClassExp(First.currentClass.expNext, First, GM.player.GetBuilding(65), GM);

    [Fact]
    public void TavernOffersAndHiresAHero()
    {
        // A freshly built tavern offers three heroes. With no platinum mullets, the hire button is
        // disabled and shows the affordability label. After 100 are granted, Hire succeeds and the
        // activities feature is unlocked.
        BuildTavern();
        Tavern tavern = GM.tavern;
        Assert.Equal(3, GM.player.availableHeroes.Count);
        tavern.ShowTavernPanel();
        // Only the first two rarity rows are checked: all of the odds sit on the first rarity at
        // this point.
        Assert.Equal("100.0%", tavern.heroRarityOdds[0].text);
        Assert.Equal("0.0%", tavern.heroRarityOdds[1].text);
        tavern.SelectHero(0);
        Assert.False(tavern.HireHeroButton.interactable);
        Assert.Equal("You cannot afford this hero", tavern.hireHeroButtonLabel.text);

        GM.player.GainResource(ResourceType.platinumMullets, 100, GM, false, true);
        double platinum = Amount(ResourceType.platinumMullets);
        Hero hero = Hire();
        Assert.Equal(2, GM.player.heroes.Count);
        Assert.Same(hero, GM.player.heroes[1]);
        Assert.DoesNotContain(hero, GM.player.availableHeroes);
        Assert.True(Amount(ResourceType.platinumMullets) < platinum);  // less the price (a particle milestone may give some back)
        Assert.True(GM.player.GetFeature(Feature.activities).unlocked);
        game.NoExceptions();
    }

    /// <summary>
    /// Eviction costs exactly one platinum mullet. After 61 seconds, three new heroes are offered
    /// and none of them is one of the evicted heroes. A rumor costs 10 mullets. A tavern worker
    /// raises the rarity odds.
    /// </summary>
    [Fact]
    public void TavernEvictsSpreadsRumorsAndTakesWorkers()
    {
        BuildTavern();
        Tavern tavern = GM.tavern;
        GM.player.GainResource(ResourceType.platinumMullets, 10, GM, false, true);
        GM.player.GainResource(ResourceType.mullets, 100, GM, false, true);
        Hero[] offered = GM.player.availableHeroes.ToArray();
        double platinum = Amount(ResourceType.platinumMullets);
        tavern.EvictHeroes();
        Assert.Equal(platinum - 1, Amount(ResourceType.platinumMullets));
        // 61 seconds rather than 60, so that the one-minute refresh has surely passed before the
        // offer is counted.
        Play(61);
        Assert.Equal(3, GM.player.availableHeroes.Count);
        Assert.Empty(offered.Intersect(GM.player.availableHeroes));

        double mullets = Amount(ResourceType.mullets);
        tavern.GenerateRumor();
        Assert.Equal(mullets - 10, Amount(ResourceType.mullets));
        Assert.Equal(1, tavern.tavernRumors.value);

        // The tavern takes its worker from this general worker pool, so without one idle worker
        // AddTavernWorker has nothing to assign.
        GM.workerFeature.assignedWorkers = 1;  // a worker, as the fortress gives them
        tavern.AddTavernWorker();
        Assert.Equal("1", tavern.workerAmount.text);
        Play(30);
        tavern.ShowTavernPanel();
        // ShowTavernPanel is called first so the bonus is read after the panel has refreshed, 30
        // seconds after the worker started.
        Assert.True(tavern.workerHeroRarityOddsIncrease > 1);
        game.NoExceptions();
    }

    [Fact]
    public void HireNeedsAFreeHeroSlot()
    {
        // The starting hero plus two hires fill the roster at three. The next selection shows the
        // no-room label even though the player has 1000 platinum mullets, so cost is ruled out as
        // the reason the button is disabled.
        BuildTavern();
        GM.player.GainResource(ResourceType.platinumMullets, 1000, GM, false, true);
        Hire();
        Hire();
        Assert.Equal(3, GM.player.heroes.Count);
        Assert.True(GM.player.GetBuilding(55).unlocked);
        GM.tavern.SelectHero(0);
        Assert.False(GM.tavern.HireHeroButton.interactable);
        Assert.Equal("You have no room for this hero", GM.tavern.hireHeroButtonLabel.text);
        game.NoExceptions();
    }

    [Fact]
    public void RosterShowsAndEditsAHero()
    {
        // The starting hero is used with no tavern at all. Its fire button is disabled, which
        // FiredHeroGoesBackToTheTavern contrasts with a hired hero.
        Details(First, "overview");
        Assert.Same(First, heroManager.selectedHero);
        Assert.Equal(First.name, heroManager.heroNameText.text);
        Assert.Equal("Level 1", heroManager.heroLevelText.text);
        Assert.False(heroManager.fireButton.interactable);

        heroManager.heroNameTextInput.text = "Sir Mullet";
        heroManager.ChangeHeroName();
        Assert.Equal("Sir Mullet", First.name);
        Assert.Equal("Sir Mullet", heroManager.heroNameText.text);
        // The random name is only checked to differ from the custom one, not against any expected
        // value.
        heroManager.RandomHeroName();
        Assert.NotEqual("Sir Mullet", First.name);
        heroManager.GenerateRandomNewAvatar();
        heroManager.ChangeAvatar();
        // The hero's avatar value is compared by its ToString, which must equal the name of the
        // sprite the panel generated.
        Assert.Equal(heroManager.newAvatar.sprite.name, First.avatar.ToString());
        heroManager.LockUnlockHero();
        Assert.True(First.locked);

        heroManager.SwitchHeroDetailsPanel("customize");
        // Each slider value is applied only when AdjustThreshold is called with its key. The HP
        // text then shows the fraction as a whole percent, so 0.3 becomes "30%".
        heroManager.HPThresholdSlider.value = 0.3f;
        heroManager.AdjustThreshold("HP");
        heroManager.APThresholdSlider.value = 0.2f;
        heroManager.AdjustThreshold("AP");
        Assert.Equal(0.3f, First.healThreshold);
        Assert.Equal(0.2f, First.restoreAPThreshold);
        Assert.Equal("30%", heroManager.HPThresholdText.text);
        game.NoExceptions();
    }

    [Fact]
    public void FiredHeroGoesBackToTheTavern()
    {
        BuildTavern();
        GM.player.GainResource(ResourceType.platinumMullets, 100, GM, false, true);
        Hero hero = Hire();
        Details(First, "overview");
        // ChangeHeroDetails(1) steps from the starting hero to the next roster entry, which is the
        // hero hired just before.
        heroManager.ChangeHeroDetails(1);
        Assert.Same(hero, heroManager.selectedHero);
        Assert.True(heroManager.fireButton.interactable);
        heroManager.FireHero();
        Assert.Single(GM.player.heroes);
        Assert.Contains(hero, GM.player.availableHeroes);
        // The second roster slot stays in place but its hero is cleared, so the UI is checked as
        // well as the list.
        Assert.Null(heroManager.heroPanel.GetComponentsInChildren<HeroManagerSlot>()[1].hero);
        game.NoExceptions();
    }

    [Fact]
    public void ActivityGivesItsXpEachMinute()
    {
        BuildTavern();
        GM.player.GainResource(ResourceType.platinumMullets, 100, GM, false, true);
        Hero hero = Hire();
        Details(hero, "activity");
        // Only active activity boxes are searched, and the first one for building is chosen. First
        // throws if none is shown, which fails the test.
        heroManager.activityBoxes.First(box => box.gameObject.activeSelf && box.activity.activity == Activities.build).SetAsCurrentActivity();
        Assert.Equal(Activities.build, hero.activity);
        Assert.Contains(hero, heroManager.GetParty(Activities.build).heroes);
        // 61 seconds crosses the first per-minute award. Activity XP, hero XP and class XP must
        // each be above zero afterwards.
        Play(61);
        Assert.True(hero.GetActivityProgress(Activities.build).exp > 0);
        Assert.True(hero.exp > 0);
        Assert.True(hero.currentClass.exp > 0);
        game.NoExceptions();
    }

    [Fact]
    public void ExperienceLevelsAHeroUp()
    {
        double attack = First.GetStat(Stats.attack).baseValue;
        // Granting exactly expNext reaches at least level 2. The check uses at least rather than
        // exactly 2, and only requires attack to rise and at least two talent points to be earned.
        First.GainExp(First.expNext, GM);
        Assert.True(First.level >= 2);
        Assert.True(First.GetStat(Stats.attack).baseValue > attack);
        Assert.True(First.talentPointsEarned >= 2);
        game.NoExceptions();
    }

    [Fact]
    public void ClassLevelsTeachSkillsUnlockClassesAndTheClassChanges()
    {
        // The first class level unlocks skills and auto-equips skill 6 into slot 0. Play(0) closes
        // the plot panel before the second level. The second level unlocks classes, teaches skill
        // 7 and puts classes 1 through 4 at level 1.
        ClassLevelUp();
        Assert.Equal(2, First.currentClass.level);
        Assert.True(GM.player.GetFeature(Feature.skills).unlocked);
        Assert.Equal(6, First.GetEquippedSkillHolder(0).skill.id);
        Play(0);
        ClassLevelUp();
        Assert.True(GM.player.GetFeature(Feature.classes).unlocked);
        Assert.NotNull(First.GetSkill(7));
        Assert.All(new[] { 1, 2, 3, 4 }, id => Assert.Equal(1, First.GetClass(id).level));

        Details(First, "class");
        ClassManager classes = heroManager.classManager;
        Assert.True(classes.classSlots[2].compareClassButton.interactable);
        // Class slot 2 is compared and then taken: it is the Magus, class id 2, whose attack stat
        // is intelligence. Comparing slot 0 afterwards must leave the change button disabled.
        classes.classSlots[2].CompareClass();
        Assert.Equal("Magus", classes.selClassNameText.text);
        Assert.True(classes.changeClassButton.interactable);
        classes.ChangeClass();
        Assert.Equal(2, First.currentClass.id);
        Assert.Equal(Stats.intelligence, First.attackStat);
        classes.classSlots[0].CompareClass();
        Assert.False(classes.changeClassButton.interactable);
        game.NoExceptions();
    }

    [Fact]
    public void SkillsEquipBalanceLockAndLoadouts()
    {
        ClassLevelUp();
        Play(0);
        ClassLevelUp();
        Details(First, "skills");
        SkillManager skills = GM.skillManager;
        // After two class levels, the first available skill is skill 7, "Noodle Arm Flurry". It is
        // equipped into the second equipped slot next to the auto-equipped skill 6.
        skills.AvailableSkillSlotsBox.GetComponentsInChildren<SkillSlot>()[0].ClickSkillButton();
        Assert.Equal("Noodle Arm Flurry", skills.skillDetailsNameText.text);
        EquippedSkillSlot second = skills.equippedSkillSlots[1];
        second.EquipSelectedSkillToHere();
        EquippedSkillHolder first = First.GetEquippedSkillHolder(0), holder = First.GetEquippedSkillHolder(1);
        Assert.Equal(7, holder.skill.id);
        second.castPercentSlider.value = 0.3f;
        // Setting the second share to 0.3 moves the first share to 0.7, so the two together stay
        // at 1. The 3 is xUnit's decimal precision for the float comparison.
        second.UpdateCastPercentage();
        Assert.Equal(0.7f, first.castPercentage, 3);
        Assert.Equal("70 %", skills.equippedSkillSlots[0].castPercentText.text);
        second.LockOrUnlockCastPercentage();
        Assert.True(holder.locked);

        skills.ShowLoadoutPanel();
        skills.SlotButtonPressed(1);
        // Loadout slot 1 stores the current skills and their shares. After skill 7 is unequipped,
        // the first holder takes the whole cast share of 1. Restoring the loadout brings back both
        // skill 7 and its 0.3 share.
        skills.SaveCurrentSkillsToLoadout();
        second.UnequipSkill();
        Assert.Null(holder.skill);
        Assert.Equal(1f, first.castPercentage);
        skills.ReplaceSkillsWithLoadout();
        Assert.Equal(7, holder.skill.id);
        Assert.Equal(0.3f, holder.castPercentage, 3);
        game.NoExceptions();
    }

    [Fact]
    public void TalentsUnlockLevelUpOpenTheGraphAndReset()
    {
        // Two levels' worth of XP supply the talent points. Talent slot 0 starts open while slot 4
        // is still locked.
        First.GainExp(First.expNext * 2, GM);
        Details(First, "talents");
        TalentManager talents = heroManager.talentManager;
        Assert.True(talents.talentSlots[0].talentButton.interactable);
        Assert.False(talents.talentSlots[4].talentButton.interactable);
        talents.talentSlots[0].ClickTalent();
        // Each upgrade raises the level by one, from -1 (not taken) to 0 and then to 1. Slot 4
        // becomes clickable once talent 0 is levelled. Resetting returns the level to -1, refunds
        // every point and locks slot 4 again.
        talents.UpgradeSelectedTalent();
        talents.UpgradeSelectedTalent();
        Assert.Equal(1, First.GetTalent(0).level);
        Assert.True(First.talentPointsUsed > 0);
        Assert.True(talents.talentSlots[4].talentButton.interactable);

        talents.ResetTalentPoints();
        Assert.Equal(-1, First.GetTalent(0).level);
        Assert.Equal(0, First.talentPointsUsed);
        Assert.False(talents.talentSlots[4].talentButton.interactable);
        game.NoExceptions();
    }

    [Fact]
    public void StanceChangeGivesItsEffectAfterTwoMinutes()
    {
        BattleSlot slot = GM.exploreUI.heroBattleSlots[0];
        Stat ap = First.GetStat(Stats.maxAP);
        // A minute of play comes first, and half the AP is drained, so any AP restored by a stance
        // change would show as a rise over the drained amount.
        Play(60);
        ap.DrainOrUseAP(ap.amountLeft / 2);
        double drained = ap.amountLeft;
        slot.ShowStancePanel();
        Assert.True(slot.availableStanceImages[2].GetComponent<Button>().interactable);
        // Changing stance right away restores nothing: AP stays at the drained amount and stance
        // 1's duration is 0. After 130 seconds in stance 1, which is past two minutes, the next
        // change to stance 2 raises AP.
        slot.ChangeStance(2);
        Assert.Equal(2, First.currentBattleStance);
        Assert.Equal(drained, ap.amountLeft);
        Assert.Equal(0, First.GetStance(1).currentDuration);

        slot.ShowStancePanel();
        slot.ChangeStance(1);
        Play(130);
        ap.DrainOrUseAP(ap.amountLeft / 2);
        drained = ap.amountLeft;
        slot.ShowStancePanel();
        slot.ChangeStance(2);
        Assert.True(ap.amountLeft > drained);
        game.NoExceptions();
    }

    // A summoner as a player makes one: talent points from levels, a path through the talent graph to the class's
    // permanent talent (each talent levelled opens its neighbours, TalentManager.CheckUnlocks), the class from the class
    // panel, two class levels for its tier-2 summon skill, cast 99% of the time, the fire stance; then overworld 1
    T Summon<T>(int classID, params int[] talentPath) where T : Character
    {
        for (int i = 0; i < 3; i++)
            First.GainExp(100000, GM);
        Details(First, "talents");
        foreach (int talent in talentPath)
        {
            Assert.True(heroManager.talentManager.talentSlots[talent].talentButton.interactable);  // a locked talent can't be clicked
            heroManager.talentManager.talentSlots[talent].ClickTalent();
            heroManager.talentManager.UpgradeSelectedTalent();
            // The two upgrades per talent take it from -1 to level 1, as in the talents test. Each
            // talent must be open before it is clicked, so the path order matters.
            heroManager.talentManager.UpgradeSelectedTalent();
        }
        // The path must end at a talent that leaves the combat helpers feature at level 1. Without
        // it, no helper would ever be summoned.
        Assert.Equal(1, GM.player.GetFeature(Feature.combatHelpers).level);
        heroManager.SwitchHeroDetailsPanel("class");
        // The class slot is indexed with the class id, as slot 2 held class 2 in the class test.
        heroManager.classManager.classSlots[classID].CompareClass();
        heroManager.classManager.ChangeClass();
        ClassLevelUp();
        Play(0);
        ClassLevelUp();
        heroManager.SwitchHeroDetailsPanel("skills");
        GM.skillManager.AvailableSkillSlotsBox.GetComponentsInChildren<SkillSlot>()[0].ClickSkillButton();
        EquippedSkillSlot second = GM.skillManager.equippedSkillSlots[1];
        second.EquipSelectedSkillToHere();
        second.castPercentSlider.value = 0.99f;
        second.UpdateCastPercentage();
        GM.exploreUI.heroBattleSlots[0].ShowStancePanel();
        GM.exploreUI.heroBattleSlots[0].ChangeStance(2);  // the fire stance: half of the actions are skills
        GM.mapSelectionMgr.LoadMapSelectionWindow();
        GM.mapSelectionMgr.mapNodes[0].SelectOverworld();
        GM.exploreManager.ExploreMapButtonClick();
        // Play stops as soon as a helper appears, or after 300 seconds. Single then throws on zero
        // helpers or on more than one, so a missing or extra summon fails the test here.
        Play(300, () => GM.player.combatHelpers.Count > 0);
        return (T)GM.player.combatHelpers.Single();
    }

    /// <summary>
    /// Fade components, inactive ones included, under the helper's combat slot are counted as
    /// evidence that it acted in battle.
    /// </summary>
    int Effects(Character helper) => GM.exploreUI.combatHelperSlots[helper.battleSlot].GetComponentsInChildren<Fade>(true).Length;

    [Fact]
    public void MedicalTentHealsTheHeroInBattle()
    {
        // The summoner is class 11 with talent path 1, 14, 24. The tent counts as used once
        // usesLeft drops below maxUses.
        MedicalTent tent = Summon<MedicalTent>(11, 1, 14, 24);
        Assert.Equal(First.name, tent.owner);
        Play(120, () => tent.usesLeft < tent.maxUses);
        Assert.True(tent.usesLeft < tent.maxUses);
        Assert.True(Effects(tent) > 0);
        game.NoExceptions();
    }

    [Fact]
    public void AnimalAttacksInBattle()
    {
        Animal animal = Summon<Animal>(10, 0, 6, 30);
        Assert.Equal(First.id, animal.ownerID);
        Play(120, () => Effects(animal) > 0);
        Assert.True(Effects(animal) > 0);
        // HP below its calculated maximum shows the animal took hits as well as dealing them.
        Assert.True(animal.GetStat(Stats.maxHP).amountLeft < animal.GetStat(Stats.maxHP).calculatedValue);
        game.NoExceptions();
    }

    // Three equipped skills, the third from a third skill slot (as research 103 gives), then slots 2 and 3 at 30 %
    EquippedSkillSlot[] ThreeSkills()
    {
        ClassLevelUp();
        Play(0);
        ClassLevelUp();
        // Levelling the skills feature adds the third equipped slot, and LearnSkill supplies a
        // third skill to fill it.
        GM.player.GetFeature(Feature.skills).LevelUp(GM);
        First.LearnSkill(GM.combat.GetSkillData(9));
        Details(First, "skills");
        EquippedSkillSlot[] slots = GM.skillManager.equippedSkillSlots;
        SkillSlot[] available = GM.skillManager.AvailableSkillSlotsBox.GetComponentsInChildren<SkillSlot>();
        // For i = 1 and 2, available skills 0 and 1 go into equipped slots 1 and 2, each at 0.3.
        // Slot 0 keeps the remaining share.
        for (int i = 1; i < 3; i++)
        {
            available[i - 1].ClickSkillButton();
            slots[i].EquipSelectedSkillToHere();
            slots[i].castPercentSlider.value = 0.3f;
            slots[i].UpdateCastPercentage();
        }
        return slots;
    }

    /// <summary>
    /// Only holders with a skill id above 0 are counted, so empty slots add nothing to the total.
    /// </summary>
    float CastTotal() => First.combatSkills.Where(h => h.skill != null && h.skill.id > 0).Sum(h => h.castPercentage);

    [Fact]
    public void CastChancesStayWholeWithALockedSkill()
    {
        EquippedSkillSlot[] slots = ThreeSkills();
        // With slot 1 locked, raising slot 2 to 0.5 may only take its share from the unlocked
        // slot. The three shares must still sum to 1, to three digits, and the locked share must
        // not move.
        slots[1].LockOrUnlockCastPercentage();
        float locked = First.GetEquippedSkillHolder(1).castPercentage;
        slots[2].castPercentSlider.value = 0.5f;
        slots[2].UpdateCastPercentage();
        Assert.Equal(1f, CastTotal(), 3);
        Assert.Equal(locked, First.GetEquippedSkillHolder(1).castPercentage);
        game.NoExceptions();
    }

    [Fact]
    public void ExperienceWithoutGearOrBuffsIsTheAmountGiven()
    {
        // The expected multiplier combines the global XP modifier, talent 94's bonus and, only for
        // a moreXP passive, a further 1 + value. For example, if both multipliers are 1 and there
        // is no passive, GainExp(10) must return 10.
        double mult = GM.player.UpdateSpecificGlobalModifier(GlobalModTypes.xp, GM).calcMultValue * First.GetTalent(94).GetTalentBonus(First, true, 0);
        if (First.passiveAbility.passiveType == HeroPassiveType.moreXP)
            mult *= 1 + First.passiveAbility.value;
        Assert.Equal(10 * mult, First.GainExp(10, GM), 6);
        game.NoExceptions();
    }

    [Fact]
    public void PercentHealingSkillHealsAShareOfMaxHP()
    {
        Stat hp = First.GetStat(Stats.maxHP);
        // HP is set to 10% of the maximum so a 25% heal is not capped: 0.1 + 0.25 = 0.35 of max
        // HP, and the full 0.25 share must be reported.
        hp.amountLeft = hp.calculatedValue * 0.1;
        Assert.Equal(hp.calculatedValue * 0.25, First.RestoreHPviaSkill(0.25, ModType.percent, 10), 6);  // intelligence 10 adds nothing
        game.NoExceptions();
    }

    [Fact]
    public void SelectingAHeroWithMorePlatinumThanAnIntHolds()
    {
        BuildTavern();
        // 3e9 is above int.MaxValue (2,147,483,647), so selecting a hero must not lose the amount
        // to an int conversion and disable the button.
        GM.player.GainResource(ResourceType.platinumMullets, 3e9, GM);
        GM.tavern.SelectHero(0);
        Assert.True(GM.tavern.HireHeroButton.interactable);
        game.NoExceptions();
    }

    [Fact]
    public void FiredHeroLeavesItsParty()
    {
        BuildTavern();
        GM.player.GainResource(ResourceType.platinumMullets, 100, GM, false, true);
        Hero hero = Hire();
        Details(hero, "overview");
        int parties = heroManager.parties.Count;
        heroManager.FireHero();
        // The fired hero must leave the idle party, and the number of parties must stay the same.
        Assert.DoesNotContain(hero, heroManager.GetParty(Activities.idle).heroes);
        Assert.Equal(parties, heroManager.parties.Count);
        game.NoExceptions();
    }

    [Fact]
    public void AutoEquippedClassSkillIsCastEveryTime()
    {
        ClassLevelUp();
        // The skill auto-equipped by the first class level takes the whole cast share, 1.
        Assert.Equal(1f, First.GetEquippedSkillHolder(0).castPercentage);
        game.NoExceptions();
    }
}
