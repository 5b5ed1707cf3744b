/*
 * Tracks one hero's progress in a single class: its level, its total experience and the thresholds
 * for the current and next level. GainClassExp scales incoming experience by building upgrades,
 * the hero's passive, gear, talent and player modifiers, and calls LevelUpClass once the total
 * reaches expNext. LevelUpClass raises the level, grows the next threshold, runs first-time
 * unlocks, teaches the skills tied to the new level, and then refreshes the hero's talent points
 * and stats.
 */
using System.Collections.Generic;
using System.Text;
using System.Linq;
using UnityEngine;


[System.Serializable]
public class HeroClass
{
    public int id;
    public int level;
    /// <summary>
    /// Running total that is never reset on level-up, so expLast and expNext are totals rather than
    /// per-level amounts.
    /// </summary>
    public double exp;
    public double expLast;
    public double expNext;

    /// <summary>
    /// Starts at level 0 with no experience and takes the first threshold from this class's
    /// database entry.
    /// </summary>
    public HeroClass(int id)
    {
        this.id = id;
        level = 0;
        exp = 0;
        expLast = 0;
        ClassData classData = ClassDatabase.GetClass(id);
        expNext = classData.firstlevelXPneeded;
    }
    public HeroClass() { }

    public void GainClassExp(double _exp, Hero hero, Building classBuilding, GameManager GM)
    {
        // The level cap is 5 while the class building is level 0; after that it is the truncated
        // effect of the levelOfClasses upgrade, so 7.9 gives 7.
        int cap;
        if (classBuilding.level == 0)
            cap = 5;
        else
            cap = (int)classBuilding.GetBuildingUpgrade((int)classUpgradeAnchors.levelOfClasses).effectAmount;

        // At or above the cap, the gained experience is dropped entirely instead of being banked.
        if (level < cap)
        {
            BuildingUpgrade expUpgrade = classBuilding.GetBuildingUpgrade((int)classUpgradeAnchors.bonusClassXP);
            double classMulti;
            // An unbought bonus upgrade adds nothing; once bought, its effect is added to 1, so
            // 0.2 gives 1.2.
            if (expUpgrade.level < 1)
                classMulti = 1;
            else
                classMulti = 1 + expUpgrade.effectAmount;

            if (hero.passiveAbility.passiveType == HeroPassiveType.moreClassXP)
            {
                classMulti *= (1 + hero.passiveAbility.value);
            }
            double gearClassMod = 1d + hero.GetPropertyValue(GlobalModTypes.classXP, ModType.percent);

            // The talent value is a multiplier around 1, so only its bonus part is added: gear 0.1
            // plus talent 1.1 gives 1.2.
            gearClassMod += hero.GetTalent((int)MonumentTalents.ClassExp).calculatedValue - 1;

            // Example: 100 base exp, classMulti 1.26, player multiplier 1 and gearClassMod 1.2 add
            // 151.2.
            exp += _exp * classMulti * GM.player.GetModifier(GlobalModTypes.classXP, GM).calcMultValue * gearClassMod;
            // Each call gains at most one level; any surplus stays in exp and is checked again on
            // the next gain.
            if (exp >= expNext)
            {
                LevelUpClass(hero, GM);
            }
        }
    }
    public void LevelUpClass(Hero hero, GameManager GM)
    {
        // While the first-skills plot is still locked, a level-up also shows that plot, unlocks
        // the skills feature and gives the hero two combat skill slots.
        if (!GM.player.GetPlotProgress((int)Plots.UnlockSkillsFirstTime).unlocked)
        {
            GM.GeneratePlotBox((int)Plots.UnlockSkillsFirstTime, true, false, true);
            GM.player.GetFeature(Feature.skills).Unlock(GM, false);
            hero.AddCombatSkillSlot();
            hero.AddCombatSkillSlot();
        }

        StringBuilder statement = new StringBuilder();
        ClassData classData = ClassDatabase.GetClass(id);
        level++;
        statement.Append(hero.name).Append("'s ").Append(classData.className).Append(" class gained a level - the class is now level ").Append(level);
        expLast = expNext;
        // Thresholds grow geometrically: expNext 100 with perLevelXPMult 1.5 on a rare hero (1.04)
        // becomes 156, and expLast keeps 100.
        expNext = expNext * classData.perLevelXPMult * GetHeroRarityClassExpMult(hero.heroRarity);
        // Reaching level 3 in class 0 unlocks the classes feature and four further classes for
        // this hero.
        if (id == 0 && level == 3)
        {
            GM.player.GetFeature(Feature.classes).Unlock(GM, false);
            hero.UnlockClass((int)CombatClasses.Mage);
            hero.UnlockClass((int)CombatClasses.Priest);
            hero.UnlockClass((int)CombatClasses.Scout);
            hero.UnlockClass((int)CombatClasses.Rogue);
            if (!GM.player.GetPlotProgress((int)Plots.ClassFeatureUnlock).unlocked)
            {
                GM.GeneratePlotBox((int)Plots.ClassFeatureUnlock, false, false, true);
            }
        }

        // ToArray fixes the set of skills for this class and new level before the loop starts
        // changing the hero.
        foreach(SkillData skill in GM.combat.skillData.Where(x => x.classID == id).Where(y => y.unlockClassLevel == level).ToArray())
        {
            hero.LearnSkill(skill);
            Skill loadSkill = hero.GetSkill(skill.id);
            statement.Append(" The skill ").Append(skill.skillName).Append(" was unlocked");
            // Tier 1 skills are also placed in skill holder 0, and cast chances are reset to
            // match.
            if(skill.tier == 1)
            {
                hero.GetEquippedSkillHolder(0).LoadSkill(loadSkill, 5.1f);
                hero.SetInitialCastChances();
                statement.Append(" and auto equipped in the default class skill slot");
            }
            statement.Append("!");
        }

        GM.PopUpBox(statement.ToString(), 2, GM.heroesGroup, 2f, "Icons/UI/exclamation");
        // These run last so that they see the new level and any skills just learned.
        hero.CalculateTalentPoints(GM);
        hero.UpdateModifiedStats(GM);
    }

    /// <summary>
    /// Sets how fast the threshold grows: higher rarities need slightly more experience per level,
    /// the lowest slightly less, and unlisted rarities use 1.
    /// </summary>
    public double GetHeroRarityClassExpMult(Rarity rarity)
    {
        switch (rarity)
        {
            case Rarity.crappy:
                return .99d;
            case Rarity.common:
                return 1d;
            case Rarity.uncommon:
                return 1.02d;
            case Rarity.rare:
                return 1.04d;
            case Rarity.uber:
                return 1.06d;
            case Rarity.epic:
                return 1.08d;
            case Rarity.legendary:
                return 1.1d;
            case Rarity.awesome:
                return 1.12d;
            default:
                return 1d;
        }
    }

    /// <summary>
    /// Creates an empty skill list if the hero has none, and returns null when the default skill
    /// hasn't been learned.
    /// </summary>
    public Skill ReturnDefaultSkill(Hero hero, GameManager GM)
    {
        SkillData skillData = GM.skillDB.GetDefaultClassSkill(id);
        if(hero.skills == null)
        {
            hero.skills = new List<Skill>();
        }
        return hero.skills.Find(x => x.id == skillData.id);
    }
}
