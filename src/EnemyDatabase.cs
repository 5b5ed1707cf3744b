/*
 * Fills combat.enemyData with every enemy definition and then answers lookups against that shared
 * list. BuildEnemyDatabase builds each EnemyData in the same way: it sets text, type, family and
 * damage stat, reward and stat values, optional aoe, buffer and minionID values, drop rows,
 * special properties, and a Skill made from combat.GetSkillData, and then appends the entry.
 * GetEnemy, GetFamily and BuildEnemyDataListForMap only read that list, so they find nothing until
 * BuildEnemyDatabase has run, and every method needs combat assigned first. Lookups follow list
 * order, so for a repeated id the entry added first is the one returned.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// A Unity component whose only state is the combat reference; all enemy entries live in
/// combat.enemyData, which BuildEnemyDatabase writes and the three lookup methods read.
/// </summary>
public class EnemyDatabase : MonoBehaviour {

    /// <summary>
    /// Owner of the enemyData list and of GetSkillData. It must be set before BuildEnemyDatabase
    /// runs, or the first combat.GetSkillData call throws a NullReferenceException before any entry
    /// has been appended.
    /// </summary>
    public Combat combat;

	/// <summary>
	/// Appends one EnemyData per block to combat.enemyData, in the order written here, and never
	/// clears the list first. A second call adds all 152 entries again, and GetEnemy keeps
	/// returning the first copy of each id. An entry is stored only after its last call succeeds,
	/// so an exception partway through leaves the earlier entries in the list and none of the later
	/// ones.
	/// </summary>
	public void BuildEnemyDatabase()
	{
		//NORMAL ENEMIES
		//ID 1-7 = BARFY HORDE

		//*************************1
		EnemyData temp = new EnemyData(1);
		// Ids 1 to 7 are Barfy-family normal enemies that all use Stats.attack, skill data 1 with
		// 0.25f and one drop row for item 2000 at 0.03. They differ only in text, rewards and stat
		// values.
		temp.name = "Mr. Barfy";
        // name and desc are plain strings assigned once. GetEnemy and GetFamily match on id and
        // family only, so two entries may share a name without affecting any lookup.
        temp.desc = "What an idiot!";
		// enemyType takes four values in this file: normal for field enemies and for boss minions,
		// miniboss for 500-511, boss for the even ids 1000-1018, and rare for 5000-5002.
		temp.enemyType = EnemyType.normal;
		// family is the key GetFamily filters on, so the tag set here, not the id range, decides
		// which GetFamily result includes the entry. For example, id 508 is tagged Beast, so
		// GetFamily(EnemyFamily.Barfy) returns nine entries: 1-7, 1000 and 1001.
		temp.family = EnemyFamily.Barfy;
		// damageStat is chosen per entry. The values used in this file are attack, intelligence,
		// mulletude, agility, aptitude and spirit.
		temp.damageStat = Stats.attack;

		// Rewards are plain numbers that only make sense relative to each other. Most normal
		// enemies sit between 0.7 and 1.2. Minibosses give 3 to 5 experience, bosses 8 to 9.1
		// experience with 12 to 13 mullets, boss minions 2 to 4, and the rare shades 20 experience
		// with 0.5 mullets.
		temp.baseExpReward = 1.2;
		temp.baseMulletsReward = 0.5;

		// The ten stat fields accept double values. Other blocks assign plain double literals such
		// as 4.5 to these fields, and an f-suffixed float such as 5f widens to double implicitly,
		// which is why both kinds of literal mix freely across these lines.
		temp.maxHPmult = 5f;
		temp.atkMult = 1.3;
		temp.defMult = 2f;
		temp.intMult = 0.5;
		temp.sptMult = 1f;
		temp.agiMult = 1.3;
		temp.perMult = 1f;
		temp.lukMult = 1f;
		temp.aptMult = 1f;
		temp.mulMult = 0.9;

		// fleeChance is assigned only for ids 1 and 2. The cast turns the double literal 0.1 into
		// a float, so it can be stored even if the field is float. Every later entry keeps
		// whatever value the EnemyData constructor gives.
		temp.fleeChance = (float)0.1;

		// AddDrop takes an item id, a fraction and 1. The third argument is 1 on every drop row in
		// this file. The fraction should be compared only with the others: it ranges from 0.001
		// (id 1016) to 0.08 (id 600).
		temp.dropTable.AddDrop(2000, 0.03, 1);

		// Each enemy gets its own Skill, because new is called once per block even when the skill
		// data id repeats. Eleven entries use skill data 1: ids 1-7, 508, 509, 1001 and 1017.
		temp.AttachSkill(new Skill(combat.GetSkillData(1)), 0.25f);
		// The entry is appended only after its skill is attached. Its position in combat.enemyData
		// decides which entry GetEnemy returns if an id repeats, and the order in which GetFamily
		// lists results.
		combat.enemyData.Add(temp);

		 //*************************2
       EnemyData temp2 = new EnemyData(2);
       // Id 2 differs from id 1 only in maxHPmult (4.5 against 5), defMult 2.1, intMult 0.6,
       // sptMult 0.95 and lukMult 1.05. The rewards, drop row, skill and fleeChance 0.1 are the
       // same as id 1.
       temp2.name = "Albino Barfy";
       temp2.desc = "More like douche elemental, am I right?";
       temp2.enemyType = EnemyType.normal;
       temp2.family = EnemyFamily.Barfy;
       temp2.damageStat = Stats.attack;

       temp2.baseExpReward = 1.2;
       temp2.baseMulletsReward = 0.5;

       temp2.maxHPmult = 4.5;
       temp2.atkMult = 1.3;
       temp2.defMult = 2.1;
       temp2.intMult = 0.6;
       temp2.sptMult = 0.95;
       temp2.agiMult = 1.3;
       temp2.perMult = 1f;
       temp2.lukMult = 1.05;
       temp2.aptMult = 1f;
       temp2.mulMult = 0.9;

       temp2.fleeChance = (float)0.1;

	   temp2.dropTable.AddDrop(2000, 0.03, 1);

       temp2.AttachSkill(new Skill(combat.GetSkillData(1)), 0.25f);
       combat.enemyData.Add(temp2);

		//*************************3
       EnemyData temp3 = new EnemyData(3);
       // Id 3 has mulMult 2.5, against 0.9 for the other six Barfy entries, and baseMulletsReward
       // 0.55. From this block on, no entry assigns fleeChance.
       temp3.name = "Swamp Barfy";
       temp3.desc = "Smells like really gross farts (which is what teen spirit is, by the way).";
       temp3.enemyType = EnemyType.normal;
       temp3.family = EnemyFamily.Barfy;
       temp3.damageStat = Stats.attack;

       temp3.baseExpReward = 1.2;
       temp3.baseMulletsReward = 0.55;

       temp3.maxHPmult = 5.5;
       temp3.atkMult = 1.35;
       temp3.defMult = 1.5;
       temp3.intMult = 0.6;
       temp3.sptMult = 0.95;
       temp3.agiMult = 1.3;
       temp3.perMult = 1f;
       temp3.lukMult = 1.05;
       temp3.aptMult = 1f;
       temp3.mulMult = 2.5;

	   temp3.dropTable.AddDrop(2000, 0.03, 1);

       temp3.AttachSkill(new Skill(combat.GetSkillData(1)), 0.25f);
       // Each block builds into its own local (temp, temp2 and so on) and never reads another
       // block's entry. Moving a block therefore changes only its list position, not the values
       // stored.
       combat.enemyData.Add(temp3);

       //*************************4
       EnemyData temp4 = new EnemyData(4);
       // Id 4 sets maxHPmult 5.8, perMult 0.95 and aptMult 1.05, values that ids 5 to 7 repeat.
       // Its defMult of 1.55 is the only difference from theirs in that trio.
       temp4.name = "Stupid Barfy";
       temp4.desc = "What the dumbest version of the dumbest thing is.";
       temp4.enemyType = EnemyType.normal;
       temp4.family = EnemyFamily.Barfy;
       temp4.damageStat = Stats.attack;

       temp4.baseExpReward = 1.2;
       temp4.baseMulletsReward = 0.55;

       temp4.maxHPmult = 5.8;
       temp4.atkMult = 1.3;
       temp4.defMult = 1.55;
       temp4.intMult = 0.6;
       temp4.sptMult = 0.9;
       temp4.agiMult = 1.3;
       temp4.perMult = 0.95;
       temp4.lukMult = 1.05;
       temp4.aptMult = 1.05;
       temp4.mulMult = 0.9;

	   temp4.dropTable.AddDrop(2000, 0.03, 1);

       temp4.AttachSkill(new Skill(combat.GetSkillData(1)), 0.25f);
       combat.enemyData.Add(temp4);

        //*************************5
       EnemyData temp5 = new EnemyData(5);
       // Ids 5, 6 and 7 have identical stats: maxHPmult 5.8, atkMult 1.3, defMult 1.5, intMult
       // 0.5, sptMult 0.9, agiMult 1.35, perMult 0.95, lukMult 1.05, aptMult 1.05 and mulMult 0.9.
       // They differ only in text and in baseMulletsReward, which is 0.5, 0.5 and 0.55. Each value
       // is typed separately in each block, so a change must be repeated in all three.
       temp5.name = "Angry Barfy";
       temp5.desc = "You know how people get mad when they're so dumb they don't anything?  This is pretty much that.";
       temp5.enemyType = EnemyType.normal;
       temp5.family = EnemyFamily.Barfy;
       temp5.damageStat = Stats.attack;

       temp5.baseExpReward = 1.2;
       temp5.baseMulletsReward = 0.5;

       temp5.maxHPmult = 5.8;
       temp5.atkMult = 1.3;
       temp5.defMult = 1.5;
       temp5.intMult = 0.5;
       temp5.sptMult = 0.9;
       temp5.agiMult = 1.35;
       temp5.perMult = 0.95;
       temp5.lukMult = 1.05;
       temp5.aptMult = 1.05;
       temp5.mulMult = 0.9;

	   temp5.dropTable.AddDrop(2000, 0.03, 1);

       temp5.AttachSkill(new Skill(combat.GetSkillData(1)), 0.25f);
       combat.enemyData.Add(temp5);

		//*************************6
       EnemyData temp6 = new EnemyData(6);
       temp6.name = "Inverted Stupid Barfy";
       temp6.desc = "Wait... does inverted stupid actually mean smart?";
       temp6.enemyType = EnemyType.normal;
       temp6.family = EnemyFamily.Barfy;
       temp6.damageStat = Stats.attack;

       temp6.baseExpReward = 1.2;
       temp6.baseMulletsReward = 0.5;

       temp6.maxHPmult = 5.8;
       temp6.atkMult = 1.3;
       temp6.defMult = 1.5;
       temp6.intMult = 0.5;
       temp6.sptMult = 0.9;
       temp6.agiMult = 1.35;
       temp6.perMult = 0.95;
       temp6.lukMult = 1.05;
       temp6.aptMult = 1.05;
       temp6.mulMult = 0.9;

	   temp6.dropTable.AddDrop(2000, 0.03, 1);

       temp6.AttachSkill(new Skill(combat.GetSkillData(1)), 0.25f);
       combat.enemyData.Add(temp6);

        //*************************7
       EnemyData temp7 = new EnemyData(7);
       temp7.name = "Cowardly Barfy";
       temp7.desc = "Perhaps this is the only smart one since it is afraid of everything.";
       temp7.enemyType = EnemyType.normal;
       temp7.family = EnemyFamily.Barfy;
       temp7.damageStat = Stats.attack;

       temp7.baseExpReward = 1.2;
       temp7.baseMulletsReward = 0.55;

       temp7.maxHPmult = 5.8;
       temp7.atkMult = 1.3;
       temp7.defMult = 1.5;
       temp7.intMult = 0.5;
       temp7.sptMult = 0.9;
       temp7.agiMult = 1.35;
       temp7.perMult = 0.95;
       temp7.lukMult = 1.05;
       temp7.aptMult = 1.05;
       temp7.mulMult = 0.9;

	   temp7.dropTable.AddDrop(2000, 0.03, 1);

       temp7.AttachSkill(new Skill(combat.GetSkillData(1)), 0.25f);
       combat.enemyData.Add(temp7);


		//SLIME CRUNCH
		//ID 10-19

		EnemyData temp55 = new EnemyData(10);
		// Slime entries fill ids 10 to 19 with no gaps. Partner pairs share skill data: 12/13 use
		// 1072, 14/15 use 1073, 16/17 use 1074 and 18/19 use 1075. GetFamily(EnemyFamily.Slime)
		// also picks up 509, 1016, 1017 and 5000, fourteen entries in all.
		temp55.name = "Generic Slime";
		temp55.desc = "A regular old generic slime that is, in fact, pretty slimy.";
		temp55.enemyType = EnemyType.normal;
		temp55.family = EnemyFamily.Slime;
		temp55.damageStat = Stats.attack;

		// Generic Slime is the reward baseline at 1 and 1. Magic Slime trades 0.1 mullets for 0.1
		// experience (1.1 and 0.9), and Poisonous Slime makes the opposite trade (0.9 and 1.1).
		temp55.baseExpReward = 1f;
		temp55.baseMulletsReward = 1f;

		temp55.maxHPmult = 2.7;
		temp55.atkMult = 1.2;
		temp55.defMult = 1.4;
		temp55.intMult = 0.4;
		temp55.sptMult = 0.9;
		temp55.agiMult = 0.8;
		temp55.perMult = 0.8;
		temp55.lukMult = 1f;
		temp55.aptMult = 0.7;
		temp55.mulMult = 0.4;

		// Ids 10, 12, 14, 16 and 18 carry two drop rows: their own item at 0.06 and the shared id
		// 2501 at 0.005. The wee variants 13, 15, 17 and 19 have one row, the item their larger
		// partner drops, at 0.03. For example, 12 drops 2003 at 0.06 and 13 drops 2003 at 0.03.
		temp55.dropTable.AddDrop(2001, 0.06, 1);
		temp55.dropTable.AddDrop(2501, .005, 1);

		// Skill data 1001 at 0.3f is used by Generic Slime alone.
		temp55.AttachSkill(new Skill(combat.GetSkillData(1001)), 0.3f);
		combat.enemyData.Add(temp55);

        //****************************11
        EnemyData temp56 = new EnemyData(11);
       	temp56.name = "Magic Slime";
       	temp56.desc = "A magical slime, if there is such a thing";
       	temp56.enemyType = EnemyType.normal;
       	temp56.family = EnemyFamily.Slime;
       	// Id 11 is the only slime with damageStat intelligence. Its intMult 1.4 and sptMult 1.5
       	// are the highest in the slime range while its atkMult drops to 0.8. Its item 2002 drops
       	// at 0.03, not the 0.06 used by 10, 12, 14, 16 and 18.
       	temp56.damageStat = Stats.intelligence;

       	temp56.baseExpReward = 1.1;
       	temp56.baseMulletsReward = 0.9;

       	temp56.maxHPmult = 2.5;
       	temp56.atkMult = 0.8;
       	temp56.defMult = 0.8;
       	temp56.intMult = 1.4;
       	temp56.sptMult = 1.5;
       	temp56.agiMult = 0.66;
       	temp56.perMult = 0.8;
       	temp56.lukMult = 1f;
       	temp56.aptMult = 1.1;
       	temp56.mulMult = 0.5;

       	temp56.dropTable.AddDrop(2002, 0.03, 1);
       	temp56.dropTable.AddDrop(2501, .005, 1);

       	temp56.AttachSkill(new Skill(combat.GetSkillData(1002)), 0.30f);
       	combat.enemyData.Add(temp56);

		//******************************12
		EnemyData temp57 = new EnemyData(12);
		temp57.name = "Poisonous Slime";
		temp57.desc = "A slime made up of some poisonous substance - don't let it touch you!";
		temp57.enemyType = EnemyType.normal;
		temp57.family = EnemyFamily.Slime;
		temp57.damageStat = Stats.attack;

		temp57.baseExpReward = 0.9;
		temp57.baseMulletsReward = 1.1;

		// Ids 12, 14 and 16 are close to each other. 14 and 16 match on every stat (maxHPmult 2.8,
		// atkMult 1.1, defMult 1.05, agiMult 0.95 and so on), and 12 differs from them only in
		// defMult 1.1 and agiMult 0.9.
		temp57.maxHPmult = 2.8;
		temp57.atkMult = 1.1;
		temp57.defMult = 1.1;
		temp57.intMult = 0.9;
		temp57.sptMult = 0.9;
		temp57.agiMult = 0.9;
		temp57.perMult = 1f;
		temp57.lukMult = 0.8;
		temp57.aptMult = 0.8;
		temp57.mulMult = 0.3;

		temp57.dropTable.AddDrop(2003, 0.06, 1);
		temp57.dropTable.AddDrop(2501, .005, 1);

		temp57.AttachSkill(new Skill(combat.GetSkillData(1072)), 0.30f);
		// Every AttachSpecialProperty call in this file passes ModType.percent. Slimes pair an
		// inflict type with a resist type: 12 gets poison at 0.25 and 0.9, and its wee partner 13
		// gets 0.15 and 0.8. The burn pair (14/15) and the frozen pair (16/17) use the same
		// values.
		temp57.AttachSpecialProperty(GlobalModTypes.inflictPoison, ModType.percent, 0.25);
		temp57.AttachSpecialProperty(GlobalModTypes.resistPoison, ModType.percent, 0.9);

		combat.enemyData.Add(temp57);

		//************************13
		EnemyData temp58 = new EnemyData(13);
		temp58.name = "Wee Poisonous Slime";
		temp58.desc = "A smaller wee slime made up of some poisonous substance - It would almost be cute if the smell of it didn't make you gag";
		temp58.enemyType = EnemyType.normal;
		temp58.family = EnemyFamily.Slime;
		temp58.damageStat = Stats.attack;

		temp58.baseExpReward = 0.7;
		temp58.baseMulletsReward = 0.8;

		// Ids 13, 15, 17, 18 and 19 share one stat line: maxHPmult 1.7, four 0.8 values, agiMult
		// and perMult 1, lukMult 1.1, aptMult 0.7 and mulMult 0.5. Only 13 has different rewards
		// from the rest (0.7 and 0.8 against 0.75 and 0.75).
		temp58.maxHPmult = 1.7;
		temp58.atkMult = 0.8;
		temp58.defMult = 0.8;
		temp58.intMult = 0.8;
		temp58.sptMult = 0.8;
		temp58.agiMult = 1f;
		temp58.perMult = 1f;
		temp58.lukMult = 1.1;
		temp58.aptMult = 0.7;
		temp58.mulMult = 0.5;

		// Id 13 drops 2003, the same item as id 12, at 0.03 and has no 2501 row.
		temp58.dropTable.AddDrop(2003, 0.03, 1);

		temp58.AttachSkill(new Skill(combat.GetSkillData(1072)), 0.25f);
		temp58.AttachSpecialProperty(GlobalModTypes.inflictPoison, ModType.percent, 0.15);
		temp58.AttachSpecialProperty(GlobalModTypes.resistPoison, ModType.percent, 0.8);

		combat.enemyData.Add(temp58);

        //***************************14
        EnemyData temp59 = new EnemyData (14);
        temp59.name = "Lava Slime";
        temp59.desc = "A slime that appears to be a living pile of volcanic sludge";
        temp59.enemyType = EnemyType.normal;
        temp59.family = EnemyFamily.Slime;
        temp59.damageStat = Stats.attack;

        temp59.baseExpReward = .95;
        temp59.baseMulletsReward = 1.05;

        temp59.maxHPmult = 2.8;
        temp59.atkMult = 1.1;
        temp59.defMult = 1.05;
        temp59.intMult = .9;
        temp59.sptMult = .9;
        temp59.agiMult = .95;
        temp59.perMult = 1f;
        temp59.lukMult = .8;
        temp59.aptMult = .8;
        temp59.mulMult = .3;

        temp59.dropTable.AddDrop(2004, .06, 1);
        temp59.dropTable.AddDrop(2501, .005, 1);

        temp59.AttachSkill(new Skill(combat.GetSkillData(1073)), .30f);
        temp59.AttachSpecialProperty(GlobalModTypes.inflictBurn, ModType.percent, .25);
        temp59.AttachSpecialProperty(GlobalModTypes.resistBurn, ModType.percent, .9);

        combat.enemyData.Add(temp59);

        //***************************15
        EnemyData temp60 = new EnemyData (15);
        temp60.name = "Wee Lava Slime";
        temp60.desc = "A smaller wee slime made up of volcanic sludge - it is hot, small, and gross";
        temp60.enemyType = EnemyType.normal;
        temp60.family = EnemyFamily.Slime;
        temp60.damageStat = Stats.attack;

        temp60.baseExpReward = 0.75;
        temp60.baseMulletsReward = 0.75;

        temp60.maxHPmult = 1.7;
        temp60.atkMult = 0.8;
        temp60.defMult = 0.8;
        temp60.intMult = 0.8;
        temp60.sptMult = 0.8;
        temp60.agiMult = 1f;
        temp60.perMult = 1f;
        temp60.lukMult = 1.1;
        temp60.aptMult = 0.7;
        temp60.mulMult = 0.5;

		temp60.dropTable.AddDrop(2004, 0.03, 1);

		temp60.AttachSkill(new Skill(combat.GetSkillData(1073)), 0.25f);
		temp60.AttachSpecialProperty(GlobalModTypes.inflictBurn, ModType.percent, 0.15);
		temp60.AttachSpecialProperty(GlobalModTypes.resistBurn, ModType.percent, 0.8);

		combat.enemyData.Add(temp60);

        //**************************16
        EnemyData temp61 = new EnemyData(16);
        temp61.name = "Blizzard Slime";
        temp61.desc = "A slime that appears to be a living chunk of gooey ice";
        temp61.enemyType = EnemyType.normal;
        temp61.family = EnemyFamily.Slime;
        temp61.damageStat = Stats.attack;

        temp61.baseExpReward = .95;
        temp61.baseMulletsReward = 1.05;

        temp61.maxHPmult = 2.8;
        temp61.atkMult = 1.1;
        temp61.defMult = 1.05;
        temp61.intMult = .9;
        temp61.sptMult = .9;
        temp61.agiMult = .95;
        temp61.perMult = 1f;
        temp61.lukMult = .8;
        temp61.aptMult = .8;
        temp61.mulMult = .3;

        // buffer is set on 16 but not on its wee partner 17. Entries that never assign aoe or
        // buffer keep whatever value the EnemyData constructor gives.
        temp61.buffer = true;

        temp61.dropTable.AddDrop(2005, .06, 1);
        temp61.dropTable.AddDrop(2501, .005, 1);


        // Ids 16 and 17 attach their properties before the skill, while most slime blocks attach
        // the skill first.
        temp61.AttachSpecialProperty(GlobalModTypes.inflictFrozen, ModType.percent, .25);
		temp61.AttachSpecialProperty(GlobalModTypes.resistFrozen, ModType.percent, .9);

        temp61.AttachSkill(new Skill(combat.GetSkillData(1074)), .30f);

        combat.enemyData.Add(temp61);

        //***************************17
        EnemyData temp62 = new EnemyData (17);
        temp62.name = "Wee Blizzard Slime";
        temp62.desc = "A smaller wee slime made up of a frozen slurry - it is like a living ball of dirty frozen sludge";
        temp62.enemyType = EnemyType.normal;
        temp62.family = EnemyFamily.Slime;
        temp62.damageStat = Stats.attack;

        temp62.baseExpReward = 0.75;
        temp62.baseMulletsReward = 0.75;

        temp62.maxHPmult = 1.7;
        temp62.atkMult = 0.8;
        temp62.defMult = 0.8;
        temp62.intMult = 0.8;
        temp62.sptMult = 0.8;
        temp62.agiMult = 1f;
        temp62.perMult = 1f;
        temp62.lukMult = 1.1;
        temp62.aptMult = 0.7;
        temp62.mulMult = 0.5;

		temp62.dropTable.AddDrop(2005, 0.03, 1);

		temp62.AttachSpecialProperty(GlobalModTypes.inflictFrozen, ModType.percent, 0.15);
		temp62.AttachSpecialProperty(GlobalModTypes.resistFrozen, ModType.percent, 0.8);

		temp62.AttachSkill(new Skill(combat.GetSkillData(1074)), 0.25f);

		combat.enemyData.Add(temp62);

		//***************************18
		EnemyData temp63 = new EnemyData(18);
        // Id 18 uses the wee stat line and 0.75 rewards, like 15, 17 and 19, but keeps the two-row
        // drop rule: 2006 at 0.06 plus 2501 at 0.005.
        temp63.name = "Stupid Slime";
        temp63.desc = "A slime that is a slim slice of pure stupidity";
        temp63.enemyType = EnemyType.normal;
        temp63.family = EnemyFamily.Slime;
        temp63.damageStat = Stats.attack;

        temp63.baseExpReward = 0.75;
        temp63.baseMulletsReward = 0.75;

        temp63.maxHPmult = 1.7;
        temp63.atkMult = 0.8;
        temp63.defMult = 0.8;
        temp63.intMult = 0.8;
        temp63.sptMult = 0.8;
        temp63.agiMult = 1f;
        temp63.perMult = 1f;
        temp63.lukMult = 1.1;
        temp63.aptMult = 0.7;
        temp63.mulMult = 0.5;

        temp63.buffer = true;

		temp63.dropTable.AddDrop(2006, 0.06, 1);
		temp63.dropTable.AddDrop(2501, .005, 1);

		temp63.AttachSkill(new Skill(combat.GetSkillData(1075)), 0.30f);
		// Stupidified is inflicted at lower values than the other slime statuses: 0.1 here and
		// 0.05 on id 19, against 0.25 and 0.15 for poison, burn and frozen.
		temp63.AttachSpecialProperty(GlobalModTypes.inflictStupidified, ModType.percent, 0.1);
		temp63.AttachSpecialProperty(GlobalModTypes.resistStupidified, ModType.percent, 0.9);

		combat.enemyData.Add(temp63);

		//******************************19
		EnemyData temp64 = new EnemyData(19);
		temp64.name = "Wee Stupid Slime";
        temp64.desc = "A smaller wee slime made up of a slimy stupid, which makes no sense, but just go with it";
        temp64.enemyType = EnemyType.normal;
        temp64.family = EnemyFamily.Slime;
        temp64.damageStat = Stats.attack;

        temp64.baseExpReward = 0.75;
        temp64.baseMulletsReward = 0.75;

        temp64.maxHPmult = 1.7;
        temp64.atkMult = 0.8;
        temp64.defMult = 0.8;
        temp64.intMult = 0.8;
        temp64.sptMult = 0.8;
        temp64.agiMult = 1f;
        temp64.perMult = 1f;
        temp64.lukMult = 1.1;
        temp64.aptMult = 0.7;
        temp64.mulMult = 0.5;

		temp64.dropTable.AddDrop(2006, 0.03, 1);

		temp64.AttachSkill(new Skill(combat.GetSkillData(1075)), 0.25f);
		temp64.AttachSpecialProperty(GlobalModTypes.inflictStupidified, ModType.percent, 0.05);
		temp64.AttachSpecialProperty(GlobalModTypes.resistStupidified, ModType.percent, 0.8);

		combat.enemyData.Add(temp64);



		//GREATEST GOOBLIN TEAM
		//ID 30-50



        //************************30
       EnemyData temp65 = new EnemyData(30);
       // Ids 30 to 50 are all EnemyFamily.Humanoid and fall into tiers with their own shared drop
       // id: 30-32 use 2502, 33-36 use 2503, 37-40 use 2504, 41-45 use 2508 and 46-50 use 2509.
       temp65.name = "Geeky Gooblin";
       temp65.desc = "A pathetic little dorky goblin that all the other goblins make fun of";
       temp65.enemyType = EnemyType.normal;
       temp65.family = EnemyFamily.Humanoid;
       temp65.damageStat = Stats.attack;

       temp65.baseExpReward = 1f;
       temp65.baseMulletsReward = 0.9;

       // Gooblin maxHPmult steps 8, 9, 10 across ids 30-32, while intMult and sptMult jump from
       // 0.25 to 0.75 to 0.85.
       temp65.maxHPmult = 8f;
       temp65.atkMult = 1f;
       temp65.defMult = 1f;
       temp65.intMult = 0.25;
       temp65.sptMult = 0.25;
       temp65.agiMult = 1f;
       temp65.perMult = 1.2;
       temp65.lukMult = 0.8;
       temp65.aptMult = 1.5;
       temp65.mulMult = 0.4;

	   // In each tier the first member drops its own item at 0.06 and the shared id at 0.002. Each
	   // later member drops its own item at 0.06, the previous member's item at 0.03, and the
	   // shared id at a rising rate. For example, 2502 goes 0.002, 0.006, 0.01 across 30, 31 and
	   // 32.
	   temp65.dropTable.AddDrop(2007, 0.06, 1);
       temp65.dropTable.AddDrop(2502, 0.002, 1);

       // Each gooblin uses different skill data (1003, 1018, 1033) with a second argument of 0.35f
       // or 0.33f.
       temp65.AttachSkill(new Skill(combat.GetSkillData(1003)), .35f);
       combat.enemyData.Add(temp65);

       //************************31
       EnemyData temp66 = new EnemyData(31);
       temp66.name = "Greater Gooblin";
       temp66.desc = "A slightly less pathetic little dorky goblin";
       temp66.enemyType = EnemyType.normal;
       temp66.family = EnemyFamily.Humanoid;
       temp66.damageStat = Stats.attack;

       temp66.baseExpReward = 1f;
       temp66.baseMulletsReward = 0.95;

       temp66.maxHPmult = 9f;
       temp66.atkMult = 1.1;
       temp66.defMult = 1f;
       temp66.intMult = 0.75;
       temp66.sptMult = 0.75;
       temp66.agiMult = 1.1;
       temp66.perMult = 1.3;
       temp66.lukMult = 0.9;
       temp66.aptMult = 1.4;
       temp66.mulMult = 0.8;

		temp66.dropTable.AddDrop(2008, 0.06, 1);
		temp66.dropTable.AddDrop(2007, 0.03, 1);
		temp66.dropTable.AddDrop(2502, 0.006, 1);

       temp66.AttachSkill(new Skill(combat.GetSkillData(1018)), .33f);
       combat.enemyData.Add(temp66);

		//************************32
		EnemyData temp67 = new EnemyData(32);
		temp67.name = "Greatest Gooblin";
       temp67.desc = "The least pathetic (but still pathetic) little dorky goblin";
       temp67.enemyType = EnemyType.normal;
       temp67.family = EnemyFamily.Humanoid;
       temp67.damageStat = Stats.attack;

       temp67.baseExpReward = 1.1;
       temp67.baseMulletsReward = 0.1;

       temp67.maxHPmult = 10f;
       temp67.atkMult = 1.2;
       temp67.defMult = 1f;
       temp67.intMult = 0.85;
       temp67.sptMult = 0.85;
       temp67.agiMult = 1.2;
       temp67.perMult = 1.3;
       temp67.lukMult = 1f;
       temp67.aptMult = 1.5;
       temp67.mulMult = 0.8;

		temp67.dropTable.AddDrop(2009, 0.06, 1);
		temp67.dropTable.AddDrop(2008, 0.03, 1);
		temp67.dropTable.AddDrop(2502, 0.01, 1);

       temp67.AttachSkill(new Skill(combat.GetSkillData(1033)), .33f);
       combat.enemyData.Add(temp67);

		//************************33
		EnemyData temp68 = new EnemyData(33);
		// Ids 33 to 36 use intelligence damage, and resistSeal rises one step per id: 0.25, 0.5,
		// 0.75, 0.95. Their items chain from 2010 to 2013, and 2503 goes 0.002, 0.004, 0.006,
		// 0.01.
		temp68.name = "Sassy Sorceress";
       temp68.desc = "A sassy magic user who doesn't really know what she is doing yet";
       temp68.enemyType = EnemyType.normal;
       temp68.family = EnemyFamily.Humanoid;
       temp68.damageStat = Stats.intelligence;

       temp68.baseExpReward = .98;
       temp68.baseMulletsReward = 1.01;

       temp68.maxHPmult = 7f;
       temp68.atkMult = .8;
       temp68.defMult = .8;
       temp68.intMult = 1.3;
       temp68.sptMult = 1.5;
       temp68.agiMult = 1.3;
       temp68.perMult = 1.3;
       temp68.lukMult = 1f;
       temp68.aptMult = 1f;
       temp68.mulMult = 1.1;

		temp68.dropTable.AddDrop(2010, 0.06, 1);
		temp68.dropTable.AddDrop(2503, 0.002, 1);

       temp68.AttachSkill(new Skill(combat.GetSkillData(1004)), .30f);

       temp68.AttachSpecialProperty(GlobalModTypes.resistSeal, ModType.percent, .25);

       combat.enemyData.Add(temp68);

       //************************34
       EnemyData temp69 = new EnemyData(34);
       temp69.name = "Witty Witch";
       temp69.desc = "She'll hurt you with magic and hurt your feelings by making fun of you with big clever words, too";
       temp69.enemyType = EnemyType.normal;
       temp69.family = EnemyFamily.Humanoid;
       temp69.damageStat = Stats.intelligence;

       temp69.baseExpReward = .99;
       temp69.baseMulletsReward = 1.02;

       temp69.maxHPmult = 7.2;
       temp69.atkMult = .85;
       temp69.defMult = .85;
       temp69.intMult = 1.32;
       temp69.sptMult = 1.52;
       temp69.agiMult = 1.31;
       temp69.perMult = 1.32;
       temp69.lukMult = 1.01;
       temp69.aptMult = 1.01;
       temp69.mulMult = 1.15;
       // Within 33-36, only 34 sets buffer and only 35 and 36 set aoe. Id 33 sets neither.
       temp69.buffer = true;

		temp69.dropTable.AddDrop(2011, 0.06, 1);
		temp69.dropTable.AddDrop(2010, 0.03, 1);
		temp69.dropTable.AddDrop(2503, 0.004, 1);

       // Id 34's 0.5f is the highest second skill argument in its tier, against 0.3f, 0.4f and
       // 0.36f for ids 33, 35 and 36.
       temp69.AttachSkill(new Skill(combat.GetSkillData(1019)), .5f);
       temp69.AttachSpecialProperty(GlobalModTypes.resistSeal, ModType.percent, .5);

       combat.enemyData.Add(temp69);

       //***********************35
       EnemyData temp70 = new EnemyData(35);
       temp70.name = "Wacky Wizardess";
       temp70.desc = "Is she wacky because she wants you dead, or does she want you dead because she is wacky?";
       temp70.enemyType = EnemyType.normal;
       temp70.family = EnemyFamily.Humanoid;
       temp70.damageStat = Stats.intelligence;

       temp70.baseExpReward = .995;
       temp70.baseMulletsReward = 1.025;

       temp70.maxHPmult = 7.3;
       temp70.atkMult = .8;
       temp70.defMult = .8;
       temp70.intMult = 1.35;
       temp70.sptMult = 1.62;
       temp70.agiMult = 1.34;
       temp70.perMult = 1.3;
       temp70.lukMult = .98;
       temp70.aptMult = .97;
       temp70.mulMult = 1.15;

       temp70.aoe = true;

       temp70.dropTable.AddDrop(2012, 0.06, 1);
       temp70.dropTable.AddDrop(2011, 0.03, 1);
       temp70.dropTable.AddDrop(2503, 0.006, 1);

       temp70.AttachSkill(new Skill(combat.GetSkillData(1034)), .4f);
       temp70.AttachSpecialProperty(GlobalModTypes.resistSeal, ModType.percent, .75);

       combat.enemyData.Add(temp70);

       //***********************36
       EnemyData temp71 = new EnemyData(36);
       temp71.name = "Magical Magicianess";
       temp71.desc = "Watch out, she'll blow your face clean off your head with magic, that's what she says";
       temp71.enemyType = EnemyType.normal;
       temp71.family = EnemyFamily.Humanoid;
       temp71.damageStat = Stats.intelligence;

       temp71.baseExpReward = .995;
       temp71.baseMulletsReward = 1.03;

       temp71.maxHPmult = 7.3;
       temp71.atkMult = .8;
       temp71.defMult = .85;
       temp71.intMult = 1.55;
       temp71.sptMult = 1.65;
       temp71.agiMult = 1.36;
       temp71.perMult = 1.3;
       temp71.lukMult = .9;
       temp71.aptMult = .9;
       temp71.mulMult = 1.15;

       temp71.aoe = true;

       temp71.dropTable.AddDrop(2013, 0.06, 1);
       temp71.dropTable.AddDrop(2012, 0.03, 1);
       temp71.dropTable.AddDrop(2503, 0.01, 1);

       temp71.AttachSkill(new Skill(combat.GetSkillData(1035)), .36f);
       temp71.AttachSpecialProperty(GlobalModTypes.resistSeal, ModType.percent, .95);

       combat.enemyData.Add(temp71);

       //************************37
       EnemyData temp72 = new EnemyData(37);
       // Ids 37 to 40 are the only entries in the file with damageStat mulletude. resistSleep
       // climbs 0.25, 0.5, 0.5, 0.75 across them, and the items chain from 2014 to 2017 with 2504
       // at 0.002, 0.004, 0.006, 0.01.
       temp72.name = "Jerky Jester";
       temp72.desc = "You must be a jerk if you're juggling out in a field or in a cave.  I mean, who does that?";
       temp72.enemyType = EnemyType.normal;
       temp72.family = EnemyFamily.Humanoid;
       temp72.damageStat = Stats.mulletude;

       temp72.baseExpReward = 1f;
       temp72.baseMulletsReward = 1.1;

       // Jugglers keep atkMult at 0.5 to 0.55 and intMult at 0.4 to 0.45, while agiMult and
       // perMult climb together: 1.3, 1.35, 1.4, 1.5 for ids 37 to 40.
       temp72.maxHPmult = 7f;
       temp72.atkMult = .5;
       temp72.defMult = .7;
       temp72.intMult = .4;
       temp72.sptMult = .5;
       temp72.agiMult = 1.3;
       temp72.perMult = 1.3;
       temp72.lukMult = 1.2;
       temp72.aptMult = 1f;
       temp72.mulMult = .8;

       temp72.dropTable.AddDrop(2014, 0.06, 1);
       temp72.dropTable.AddDrop(2504, 0.002, 1);

       temp72.AttachSkill(new Skill(combat.GetSkillData(1006)), .4f);
       temp72.AttachSpecialProperty(GlobalModTypes.resistSleep, ModType.percent, .25);

       combat.enemyData.Add(temp72);

       //***********************38
       EnemyData temp73 = new EnemyData(38);
       temp73.name = "Blade Juggler";
       temp73.desc = "This douche is really just showing off";
       temp73.enemyType = EnemyType.normal;
       temp73.family = EnemyFamily.Humanoid;
       temp73.damageStat = Stats.mulletude;

       temp73.baseExpReward = 1f;
       temp73.baseMulletsReward = 1.1;

       temp73.maxHPmult = 7.5;
       temp73.atkMult = .55;
       temp73.defMult = .75;
       temp73.intMult = .45;
       temp73.sptMult = .6;
       temp73.agiMult = 1.35;
       temp73.perMult = 1.35;
       temp73.lukMult = 1.25;
       temp73.aptMult = 1.2;
       temp73.mulMult = .85;

		// aoe is set on 38 and 39 and buffer on 40. Id 37 sets neither.
		temp73.aoe = true;

       temp73.dropTable.AddDrop(2015, 0.06, 1);
       temp73.dropTable.AddDrop(2014, 0.03, 1);
       temp73.dropTable.AddDrop(2504, 0.004, 1);

       temp73.AttachSkill(new Skill(combat.GetSkillData(1037)), .4f);
       temp73.AttachSpecialProperty(GlobalModTypes.resistSleep, ModType.percent, .5);

       combat.enemyData.Add(temp73);

       //***********************39
       EnemyData temp74 = new EnemyData(39);
       temp74.name = "Fire Baller";
       temp74.desc = "Watch out for this guy's balls, they're hot!";
       temp74.enemyType = EnemyType.normal;
       temp74.family = EnemyFamily.Humanoid;
       temp74.damageStat = Stats.mulletude;

       temp74.baseExpReward = 1f;
       temp74.baseMulletsReward = 1.1;

       temp74.maxHPmult = 8f;
       temp74.atkMult = .55;
       temp74.defMult = .8;
       temp74.intMult = .45;
       temp74.sptMult = .69;
       temp74.agiMult = 1.4;
       temp74.perMult = 1.4;
       temp74.lukMult = 1.3;
       temp74.aptMult = 1.5;
       temp74.mulMult = .9;

       temp74.aoe = true;

       temp74.dropTable.AddDrop(2016, 0.06, 1);
       temp74.dropTable.AddDrop(2015, 0.03, 1);
       temp74.dropTable.AddDrop(2504, 0.006, 1);

       temp74.AttachSkill(new Skill(combat.GetSkillData(1038)), .35f);
       // Id 39 is the only juggler that inflicts a status, burn at 0.2, and it adds resistBurn 0.5
       // alongside resistSleep 0.5, giving it three properties.
       temp74.AttachSpecialProperty(GlobalModTypes.inflictBurn, ModType.percent, .2);
       temp74.AttachSpecialProperty(GlobalModTypes.resistBurn, ModType.percent, .5);
       temp74.AttachSpecialProperty(GlobalModTypes.resistSleep, ModType.percent, .5);

       combat.enemyData.Add(temp74);

       //************************40
       EnemyData temp75 = new EnemyData(40);
       temp75.name = "Skull Tosser";
       temp75.desc = "These skulls all belonged to really dumb people and stupidity is contagious, just so you know!";
       temp75.enemyType = EnemyType.normal;
       temp75.family = EnemyFamily.Humanoid;
       temp75.damageStat = Stats.mulletude;

       temp75.baseExpReward = 1f;
       temp75.baseMulletsReward = 1.1;

       temp75.maxHPmult = 8.5;
       temp75.atkMult = .55;
       temp75.defMult = .85;
       temp75.intMult = .45;
       temp75.sptMult = .72;
       temp75.agiMult = 1.5;
       temp75.perMult = 1.5;
       temp75.lukMult = 1.5;
       temp75.aptMult = 1.5;
       temp75.mulMult = .95;

       temp75.buffer = true;

       temp75.dropTable.AddDrop(2017, 0.06, 1);
       temp75.dropTable.AddDrop(2016, 0.03, 1);
       temp75.dropTable.AddDrop(2504, 0.01, 1);

       temp75.AttachSkill(new Skill(combat.GetSkillData(1039)), .35f);
       temp75.AttachSpecialProperty(GlobalModTypes.resistSleep, ModType.percent, .75);
       temp75.AttachSpecialProperty(GlobalModTypes.resistStupidified, ModType.percent, .5);

       combat.enemyData.Add(temp75);

        //***********************41
	   EnemyData temp76 = new EnemyData(41);
       // Ids 41 to 45 climb in small steps. maxHPmult goes 9, 9.1, 9.2, 9.3, 9.5 and defMult 0.8
       // to 0.84 by 0.01, while atkMult jumps from 0.92 to 1.02 at id 44. Each id after 41 brings
       // one inflict/resist pair.
       temp76.name = "Minoturd";
       temp76.desc = "This dude probably has trouble getting dates";
       temp76.enemyType = EnemyType.normal;
       temp76.family = EnemyFamily.Humanoid;
       temp76.damageStat = Stats.attack;

       temp76.baseExpReward = 1.01;
       temp76.baseMulletsReward = .98;

       temp76.maxHPmult = 9f;
       temp76.atkMult = .9;
       temp76.defMult = .8;
       temp76.intMult = .4;
       temp76.sptMult = .6;
       temp76.agiMult = 1f;
       temp76.perMult = 1.1;
       temp76.lukMult = 1.3;
       temp76.aptMult = 1f;
       temp76.mulMult = 1.1;

       temp76.buffer = true;

       temp76.dropTable.AddDrop(2027, 0.06, 1);
       temp76.dropTable.AddDrop(2508, 0.002, 1);

       // Ids 41 and 43 share skill data 1010. Ids 42, 44 and 45 use 1047, 1048 and 1049. 1047
       // appears again on Green Dragon (712) and 1049 on Stupid Stupidspirit (803).
       temp76.AttachSkill(new Skill(combat.GetSkillData(1010)), .2f);

       combat.enemyData.Add(temp76);

       //***********************42
       EnemyData temp77 = new EnemyData(42);
       temp77.name = "Hot Minoturd";
       temp77.desc = "Hot as in temperature, not as in, you know, contemporary standards of beauty";
       temp77.enemyType = EnemyType.normal;
       temp77.family = EnemyFamily.Humanoid;
       temp77.damageStat = Stats.attack;

       temp77.baseExpReward = 1.01;
       temp77.baseMulletsReward = .98;

       temp77.maxHPmult = 9.1;
       temp77.atkMult = .91;
       temp77.defMult = .81;
       temp77.intMult = .41;
       temp77.sptMult = .61;
       temp77.agiMult = 1.01;
       temp77.perMult = 1.11;
       temp77.lukMult = 1.31;
       temp77.aptMult = 1.01;
       temp77.mulMult = 1.11;

       temp77.dropTable.AddDrop(2028, 0.06, 1);
       temp77.dropTable.AddDrop(2027, 0.03, 1);
       temp77.dropTable.AddDrop(2508, 0.004, 1);

       // Id 42 attaches inflictBurn 0.2 with resistBurn 0.75. Id 43 uses frozen at 0.2 with resist
       // 0.9, id 44 uses bleed at 0.2 with 0.5, and id 45 uses stupidified at 0.2 with 0.5.
       temp77.AttachSpecialProperty(GlobalModTypes.inflictBurn, ModType.percent, .2);
       temp77.AttachSpecialProperty(GlobalModTypes.resistBurn, ModType.percent, .75);

		temp77.AttachSkill(new Skill(combat.GetSkillData(1047)), .3f);

		   combat.enemyData.Add(temp77);

		//***********************43
		EnemyData temp78 = new EnemyData(43);
		temp78.name = "Chilly Minoturd";
		temp78.desc = "This is what happens when you set your A/C too low and you fall asleep";
		temp78.enemyType = EnemyType.normal;
		temp78.family = EnemyFamily.Humanoid;
		temp78.damageStat = Stats.attack;

		temp78.baseExpReward = 1.01;
		temp78.baseMulletsReward = .98;

		temp78.maxHPmult = 9.2;
		temp78.atkMult = .92;
		temp78.defMult = .82;
		temp78.intMult = .42;
		temp78.sptMult = .62;
		temp78.agiMult = 1.02;
		temp78.perMult = 1.12;
		temp78.lukMult = 1.32;
		temp78.aptMult = 1.02;
		temp78.mulMult = 1.12;

		temp78.dropTable.AddDrop(2029, 0.06, 1);
		temp78.dropTable.AddDrop(2028, 0.03, 1);
		temp78.dropTable.AddDrop(2508, 0.006, 1);

		temp78.AttachSpecialProperty(GlobalModTypes.inflictFrozen, ModType.percent, .2);
		temp78.AttachSpecialProperty(GlobalModTypes.resistFrozen, ModType.percent, .9);

		temp78.AttachSkill(new Skill(combat.GetSkillData(1010)), .31f);

		   combat.enemyData.Add(temp78);

		//************************44
		EnemyData temp79 = new EnemyData(44);
		temp79.name = "Savage Minoturd";
		temp79.desc = "This guy just wants to murder death kill";
		temp79.enemyType = EnemyType.normal;
		temp79.family = EnemyFamily.Humanoid;
		temp79.damageStat = Stats.attack;

		temp79.baseExpReward = 1.03;
		temp79.baseMulletsReward = .98;

		temp79.maxHPmult = 9.3;
		temp79.atkMult = 1.02;
		temp79.defMult = .83;
		temp79.intMult = .43;
		temp79.sptMult = .63;
		temp79.agiMult = 1.03;
		temp79.perMult = 1.13;
		temp79.lukMult = 1.33;
		temp79.aptMult = 1.03;
		temp79.mulMult = 1.13;

		temp79.dropTable.AddDrop(2030, 0.06, 1);
		temp79.dropTable.AddDrop(2029, 0.03, 1);
		temp79.dropTable.AddDrop(2508, 0.008, 1);

		temp79.AttachSpecialProperty(GlobalModTypes.inflictBleed, ModType.percent, .2);
		temp79.AttachSpecialProperty(GlobalModTypes.resistBleed, ModType.percent, .5);

		temp79.AttachSkill(new Skill(combat.GetSkillData(1048)), .32f);

		   combat.enemyData.Add(temp79);

		//*************************45
		EnemyData temp80 = new EnemyData(45);
		temp80.name = "Infused Minoturd";
		temp80.desc = "The stupidest minoturd to ever exist";
		temp80.enemyType = EnemyType.normal;
		temp80.family = EnemyFamily.Humanoid;
		temp80.damageStat = Stats.attack;

		temp80.baseExpReward = 1.05;
		temp80.baseMulletsReward = .98;

		temp80.maxHPmult = 9.5;
		temp80.atkMult = 1.05;
		temp80.defMult = .84;
		temp80.intMult = .44;
		temp80.sptMult = .64;
		temp80.agiMult = 1.04;
		temp80.perMult = 1.14;
		temp80.lukMult = 1.34;
		temp80.aptMult = 1.04;
		temp80.mulMult = 1.14;

		// Id 45 is the only minoturd that sets aoe. Ids 41 and 45 set buffer.
		temp80.aoe = true;
		temp80.buffer = true;

		temp80.dropTable.AddDrop(2031, 0.06, 1);
		temp80.dropTable.AddDrop(2030, 0.03, 1);
		temp80.dropTable.AddDrop(2508, 0.01, 1);

		temp80.AttachSpecialProperty(GlobalModTypes.inflictStupidified, ModType.percent, .2);
		temp80.AttachSpecialProperty(GlobalModTypes.resistStupidified, ModType.percent, .5);

		temp80.AttachSkill(new Skill(combat.GetSkillData(1049)), .35f);

		   combat.enemyData.Add(temp80);

		//****************************46
		EnemyData temp81 = new EnemyData(46);
		// Ids 46 to 50 use intelligence damage with skill data 1011 and 1051-1054. maxHPmult goes
		// 7, 7.5, 7.7, 7.8, 8, and the items chain from 2032 to 2036 with 2509 at 0.002 up to
		// 0.01.
		temp81.name = "Unidork Mage";
		temp81.desc = "What is with that single horn?  Weird.";
		temp81.enemyType = EnemyType.normal;
		temp81.family = EnemyFamily.Humanoid;
		temp81.damageStat = Stats.intelligence;

		temp81.baseExpReward = .97;
		temp81.baseMulletsReward = 1.01;

		temp81.maxHPmult = 7f;
		temp81.atkMult = .65;
		temp81.defMult = .4;
		temp81.intMult = 1.1;
		temp81.sptMult = 1f;
		temp81.agiMult = 1.1;
		temp81.perMult = 1.2;
		temp81.lukMult = 1.2;
		temp81.aptMult = 1f;
		temp81.mulMult = 1.3;

		temp81.dropTable.AddDrop(2032, 0.06, 1);
		temp81.dropTable.AddDrop(2509, 0.002, 1);

		temp81.AttachSkill(new Skill(combat.GetSkillData(1011)), .4f);

		   combat.enemyData.Add(temp81);

		//*******************************47
		EnemyData temp82 = new EnemyData(47);
		temp82.name = "Unidork Sorcerer";
		temp82.desc = "Still a strange hat, but this dude looks like he means business... and like a unicorn.";
		temp82.enemyType = EnemyType.normal;
		temp82.family = EnemyFamily.Humanoid;
		temp82.damageStat = Stats.intelligence;

		temp82.baseExpReward = .97;
		temp82.baseMulletsReward = 1.02;

		temp82.maxHPmult = 7.5;
		temp82.atkMult = .65;
		temp82.defMult = .45;
		temp82.intMult = 1.2;
		temp82.sptMult = 1.1;
		temp82.agiMult = 1.15;
		temp82.perMult = 1.2;
		temp82.lukMult = 1.25;
		temp82.aptMult = 1f;
		temp82.mulMult = 1.35;

		temp82.dropTable.AddDrop(2033, 0.06, 1);
		temp82.dropTable.AddDrop(2032, 0.03, 1);
		temp82.dropTable.AddDrop(2509, 0.004, 1);

		temp82.AttachSkill(new Skill(combat.GetSkillData(1051)), .33f);

		   combat.enemyData.Add(temp82);

		//*********************************48
		EnemyData temp83 = new EnemyData(48);
		temp83.name = "Unidork Elementalist";
		temp83.desc = "I bet this guy could do some killer ice sculptures";
		temp83.enemyType = EnemyType.normal;
		temp83.family = EnemyFamily.Humanoid;
		temp83.damageStat = Stats.intelligence;

		temp83.baseExpReward = .97;
		temp83.baseMulletsReward = 1.03;

		temp83.maxHPmult = 7.7;
		temp83.atkMult = .65;
		temp83.defMult = .5;
		temp83.intMult = 1.25;
		temp83.sptMult = 1.15;
		temp83.agiMult = 1.2;
		temp83.perMult = 1.25;
		temp83.lukMult = 1.3;
		temp83.aptMult = .9;
		temp83.mulMult = 1.4;

		temp83.buffer = true;

		temp83.dropTable.AddDrop(2034, 0.06, 1);
		temp83.dropTable.AddDrop(2033, 0.03, 1);
		temp83.dropTable.AddDrop(2509, 0.006, 1);

		// Id 48 inflicts frozen at 0.2 with resistFrozen 0.75, and id 49 inflicts dazed at 0.2
		// with resistDazed 0.5. Both set buffer.
		temp83.AttachSpecialProperty(GlobalModTypes.inflictFrozen, ModType.percent, .2);
		temp83.AttachSpecialProperty(GlobalModTypes.resistFrozen, ModType.percent, .75);

		temp83.AttachSkill(new Skill(combat.GetSkillData(1052)), .33f);

		   combat.enemyData.Add(temp83);

		//************************49
		EnemyData temp84 = new EnemyData(49);
		temp84.name = "Unidork Rune Magus";
		temp84.desc = "You interrupted his mystic scrabble game so now he is going to mess you up!";
		temp84.enemyType = EnemyType.normal;
		temp84.family = EnemyFamily.Humanoid;
		temp84.damageStat = Stats.intelligence;

		temp84.baseExpReward = .97;
		temp84.baseMulletsReward = 1.03;

		temp84.maxHPmult = 7.8;
		temp84.atkMult = .65;
		temp84.defMult = .55;
		temp84.intMult = 1.3;
		temp84.sptMult = 1.3;
		temp84.agiMult = 1.25;
		temp84.perMult = 1.3;
		temp84.lukMult = 1.35;
		temp84.aptMult = .9;
		temp84.mulMult = 1.45;
		temp84.buffer = true;

		temp84.dropTable.AddDrop(2035, 0.06, 1);
		temp84.dropTable.AddDrop(2034, 0.03, 1);
		temp84.dropTable.AddDrop(2509, 0.008, 1);

		temp84.AttachSpecialProperty(GlobalModTypes.inflictDazed, ModType.percent, .2);
		temp84.AttachSpecialProperty(GlobalModTypes.resistDazed, ModType.percent, .5);

		temp84.AttachSkill(new Skill(combat.GetSkillData(1053)), .33f);

		   combat.enemyData.Add(temp84);

		//**************************50
		EnemyData temp85 = new EnemyData(50);
		temp85.name = "Unidork Necromancer";
		temp85.desc = "You better make him dead before he makes dead things not dead in order to make you dead.";
		temp85.enemyType = EnemyType.normal;
		temp85.family = EnemyFamily.Humanoid;
		temp85.damageStat = Stats.intelligence;

		temp85.baseExpReward = .97;
		temp85.baseMulletsReward = 1.03;

		temp85.maxHPmult = 8f;
		temp85.atkMult = .65;
		temp85.defMult = .6;
		temp85.intMult = 1.35;
		temp85.sptMult = 1.35;
		temp85.agiMult = 1.25;
		temp85.perMult = 1.3;
		temp85.lukMult = 1.35;
		temp85.aptMult = .9;
		temp85.mulMult = 1.45;

		temp85.dropTable.AddDrop(2036, 0.06, 1);
		temp85.dropTable.AddDrop(2035, 0.03, 1);
		temp85.dropTable.AddDrop(2509, 0.01, 1);

		temp85.AttachSkill(new Skill(combat.GetSkillData(1054)), .36f);
		// Id 50 is the only unidork given resistAllStatus (0.5) in place of an inflict/resist
		// pair, and unlike 48 and 49 it leaves buffer unset.
		temp85.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .5);

		   combat.enemyData.Add(temp85);



		//GIRL'S NIGHT OUT
		//ID 51-62

		//*************************51
		EnemyData temp87 = new EnemyData(51);
		// Ids 51 to 55 raise maxHPmult 11, 12, 13, 14, 16 and atkMult from 1.05 to 1.22. Ids 51,
		// 52 and 54 share skill data 1020 at 0.5f, while 53 and 55 use 1056 and 1057 at 0.4f and
		// bring the frozen and stupidified pairs.
		temp87.name = "Pituitary Problem Paula";
		temp87.desc = "It's a gland thing!";
		temp87.enemyType = EnemyType.normal;
		temp87.family = EnemyFamily.Humanoid;
		temp87.damageStat = Stats.attack;

		temp87.baseExpReward = 1.1;
		temp87.baseMulletsReward = .85;

		temp87.maxHPmult = 11f;
		temp87.atkMult = 1.05;
		temp87.defMult = .95;
		temp87.intMult = .9;
		temp87.sptMult = 1f;
		temp87.agiMult = .9;
		temp87.perMult = 1f;
		temp87.lukMult = .8;
		temp87.aptMult = .95;
		temp87.mulMult = .9;

		// buffer is set on 51, 53 and 55 and left unset on 52 and 54. None of 51-55 sets aoe.
		temp87.buffer = true;

		// The items chain from 2051 to 2055 under the tier rule, with 2514 at 0.002, 0.004, 0.006,
		// 0.008, 0.01.
		temp87.dropTable.AddDrop(2051, 0.06, 1);
		temp87.dropTable.AddDrop(2514, 0.002, 1);

		temp87.AttachSkill(new Skill(combat.GetSkillData(1020)), .5f);

		combat.enemyData.Add(temp87);

		//****************************52
		EnemyData temp88 = new EnemyData(52);
		temp88.name = "Giant Purple Devil";
		temp88.desc = "She is going to smush you flat after breaking your bones.";
		temp88.enemyType = EnemyType.normal;
		temp88.family = EnemyFamily.Humanoid;
		temp88.damageStat = Stats.attack;

		temp88.baseExpReward = 1.11;
		temp88.baseMulletsReward = .87;

		temp88.maxHPmult = 12f;
		temp88.atkMult = 1.1;
		temp88.defMult = .97;
		temp88.intMult = .9;
		temp88.sptMult = 1f;
		temp88.agiMult = .91;
		temp88.perMult = 1.1;
		temp88.lukMult = .8;
		temp88.aptMult = .95;
		temp88.mulMult = .9;

		temp88.dropTable.AddDrop(2052, 0.06, 1);
		temp88.dropTable.AddDrop(2051, 0.03, 1);
		temp88.dropTable.AddDrop(2514, 0.004, 1);

		temp88.AttachSkill(new Skill(combat.GetSkillData(1020)), .5f);

		combat.enemyData.Add(temp88);

		 //***************************53
       EnemyData temp89 = new EnemyData(53);
       temp89.name = "Frost Giantess";
       temp89.desc = "She is colder than your ex's heart... that's cold!";
       temp89.enemyType = EnemyType.normal;
       temp89.family = EnemyFamily.Humanoid;
       temp89.damageStat = Stats.attack;

       temp89.baseExpReward = 1.12;
       temp89.baseMulletsReward = .88;

       temp89.maxHPmult = 13f;
       temp89.atkMult = 1.15;
       temp89.defMult = .99;
       temp89.intMult = .9;
       temp89.sptMult = 1f;
       temp89.agiMult = .9;
       temp89.perMult = 1.1;
       temp89.lukMult = .8;
       temp89.aptMult = .95;
       temp89.mulMult = .9;

       temp89.buffer = true;

       temp89.dropTable.AddDrop(2053, 0.06, 1);
       temp89.dropTable.AddDrop(2052, 0.03, 1);
       temp89.dropTable.AddDrop(2514, 0.006, 1);

       temp89.AttachSpecialProperty(GlobalModTypes.inflictFrozen, ModType.percent, .2);
       temp89.AttachSpecialProperty(GlobalModTypes.resistFrozen, ModType.percent, .9);

       temp89.AttachSkill(new Skill(combat.GetSkillData(1056)), .4f);
       combat.enemyData.Add(temp89);

       //************************54
       EnemyData temp90 = new EnemyData(54);
       temp90.name = "Giant Red Devil";
       temp90.desc = "She is yuuuuuuuuuuuuuuge and hates you to death.";
       temp90.enemyType = EnemyType.normal;
       temp90.family = EnemyFamily.Humanoid;
       temp90.damageStat = Stats.attack;

       temp90.baseExpReward = 1.12;
       temp90.baseMulletsReward = .9;

       temp90.maxHPmult = 14f;
       temp90.atkMult = 1.2;
       temp90.defMult = 1f;
       temp90.intMult = .88;
       temp90.sptMult = .98;
       temp90.agiMult = .89;
       temp90.perMult = 1.1;
       temp90.lukMult = .8;
       temp90.aptMult = .95;
       temp90.mulMult = .9;

       temp90.dropTable.AddDrop(2054, 0.06, 1);
       temp90.dropTable.AddDrop(2053, 0.03, 1);
       temp90.dropTable.AddDrop(2514, 0.008, 1);

       temp90.AttachSkill(new Skill(combat.GetSkillData(1020)), .5f);
       combat.enemyData.Add(temp90);

       //***********************55
       EnemyData temp91 = new EnemyData(55);
       temp91.name = "Infused Giantess";
       temp91.desc = "A giant woman infused with the ultimate power of stupidity.";
       temp91.enemyType = EnemyType.normal;
       temp91.family = EnemyFamily.Humanoid;
       temp91.damageStat = Stats.attack;

       temp91.baseExpReward = 1.14;
       temp91.baseMulletsReward = .91;

       temp91.maxHPmult = 16f;
       temp91.atkMult = 1.22;
       temp91.defMult = 1.01;
       temp91.intMult = .88;
       temp91.sptMult = .96;
       temp91.agiMult = .85;
       temp91.perMult = 1.1;
       temp91.lukMult = .8;
       temp91.aptMult = .95;
       temp91.mulMult = .9;

       temp91.buffer = true;

       temp91.dropTable.AddDrop(2055, 0.06, 1);
       temp91.dropTable.AddDrop(2054, 0.03, 1);
       temp91.dropTable.AddDrop(2514, 0.01, 1);

       temp91.AttachSpecialProperty(GlobalModTypes.inflictStupidified, ModType.percent, .2);
       temp91.AttachSpecialProperty(GlobalModTypes.resistStupidified, ModType.percent, .75);

       temp91.AttachSkill(new Skill(combat.GetSkillData(1057)), .4f);
       combat.enemyData.Add(temp91);

       //**************************56
       EnemyData temp92 = new EnemyData(56);
       // Ids 56 to 62 are intelligence casters sharing drop id 2519. Its rate runs 0.002, 0.004,
       // 0.006, 0.008, 0.01 and then stays at 0.01 for 61 and 62. resistSeal rises 0.25, 0.3,
       // 0.35, 0.4, 0.45, 0.5, 0.55.
       temp92.name = "Ancient Archmage";
       temp92.desc = "This dude is super old... if he doesn't die from old age while fighting, he could be tough!";
       temp92.enemyType = EnemyType.normal;
       temp92.family = EnemyFamily.Humanoid;
       temp92.damageStat = Stats.intelligence;

       temp92.baseExpReward = .95;
       temp92.baseMulletsReward = 1f;

       temp92.maxHPmult = 7f;
       temp92.atkMult = .7;
       temp92.defMult = .78;
       temp92.intMult = 1.24;
       temp92.sptMult = 1.31;
       temp92.agiMult = .88;
       temp92.perMult = 1.03;
       temp92.lukMult = .9;
       temp92.aptMult = .9;
       temp92.mulMult = .92;

       // Among 56-62, only 57 and 58 leave aoe unset, and only 57 leaves buffer unset.
       temp92.aoe = true;
       temp92.buffer = true;

       temp92.dropTable.AddDrop(2077, 0.06, 1);
       temp92.dropTable.AddDrop(2519, 0.002, 1);

       // Skill data ids run from 1081 to 1087 in id order across 56-62.
       temp92.AttachSkill(new Skill(combat.GetSkillData(1081)), .5f);
       temp92.AttachSpecialProperty(GlobalModTypes.resistSeal, ModType.percent, .25);

       combat.enemyData.Add(temp92);

       //*************************57
       EnemyData temp93 = new EnemyData(57);
       temp93.name = "Molten Magus";
       temp93.desc = "No one taught him as a child to not play with fire and see how that turned out.";
       temp93.enemyType = EnemyType.normal;
       temp93.family = EnemyFamily.Humanoid;
       temp93.damageStat = Stats.intelligence;

       temp93.baseExpReward = .95;
       temp93.baseMulletsReward = 1.02;

       temp93.maxHPmult = 7.2;
       temp93.atkMult = .7;
       temp93.defMult = .79;
       temp93.intMult = 1.28;
       temp93.sptMult = 1.35;
       temp93.agiMult = .89;
       temp93.perMult = 1.05;
       temp93.lukMult = .9;
       temp93.aptMult = .9;
       temp93.mulMult = .93;

       temp93.dropTable.AddDrop(2078, 0.06, 1);
       temp93.dropTable.AddDrop(2077, 0.03, 1);
       temp93.dropTable.AddDrop(2519, 0.004, 1);

       // Id 57 attaches three properties: inflictBurn 0.25, resistSeal 0.3 and resistBurn 0.5.
       temp93.AttachSpecialProperty(GlobalModTypes.inflictBurn, ModType.percent, .25);
       temp93.AttachSpecialProperty(GlobalModTypes.resistSeal, ModType.percent, .3);
       temp93.AttachSpecialProperty(GlobalModTypes.resistBurn, ModType.percent, .5);

       temp93.AttachSkill(new Skill(combat.GetSkillData(1082)), .4f);
       combat.enemyData.Add(temp93);

       //***************************58
       EnemyData temp94 = new EnemyData(58);
       temp94.name = "Arctic Archmage";
       temp94.desc = "Some people say he is a nerd, but he seems pretty cool to me.";
       temp94.enemyType = EnemyType.normal;
       temp94.family = EnemyFamily.Humanoid;
       temp94.damageStat = Stats.intelligence;

       temp94.baseExpReward = .95;
       temp94.baseMulletsReward = 1.02;

       // Ids 57 and 58 have identical stats (maxHPmult 7.2 through mulMult 0.93) and identical
       // rewards of 0.95 and 1.02. They differ in buffer, the status inflicted and the skill id.
       temp94.maxHPmult = 7.2;
       temp94.atkMult = .7;
       temp94.defMult = .79;
       temp94.intMult = 1.28;
       temp94.sptMult = 1.35;
       temp94.agiMult = .89;
       temp94.perMult = 1.05;
       temp94.lukMult = .9;
       temp94.aptMult = .9;
       temp94.mulMult = .93;

       temp94.buffer = true;

       temp94.dropTable.AddDrop(2079, 0.06, 1);
       temp94.dropTable.AddDrop(2078, 0.03, 1);
       temp94.dropTable.AddDrop(2519, 0.006, 1);

       temp94.AttachSpecialProperty(GlobalModTypes.inflictFrozen, ModType.percent, .25);
       temp94.AttachSpecialProperty(GlobalModTypes.resistSeal, ModType.percent, .35);
       temp94.AttachSpecialProperty(GlobalModTypes.resistFrozen, ModType.percent, .5);

       temp94.AttachSkill(new Skill(combat.GetSkillData(1083)), .4f);
       combat.enemyData.Add(temp94);

       //*****************************59
       EnemyData temp95 = new EnemyData(59);
       temp95.name = "Pious Priest";
       temp95.desc = "This is what a Priest of Scientomology looks like. Pretty silly, yeah?";
       temp95.enemyType = EnemyType.normal;
       temp95.family = EnemyFamily.Humanoid;
       temp95.damageStat = Stats.intelligence;

       temp95.baseExpReward = .95;
       temp95.baseMulletsReward = 1.03;

       temp95.maxHPmult = 7.3;
       temp95.atkMult = .7;
       temp95.defMult = .81;
       temp95.intMult = 1.31;
       temp95.sptMult = 1.39;
       temp95.agiMult = .88;
       temp95.perMult = 1.06;
       temp95.lukMult = .92;
       temp95.aptMult = .88;
       temp95.mulMult = .94;

       temp95.aoe = true;
       temp95.buffer = true;

       temp95.dropTable.AddDrop(2080, 0.06, 1);
       temp95.dropTable.AddDrop(2079, 0.03, 1);
       temp95.dropTable.AddDrop(2519, 0.008, 1);

       temp95.AttachSpecialProperty(GlobalModTypes.inflictSeal, ModType.percent, .25);
       temp95.AttachSpecialProperty(GlobalModTypes.resistSeal, ModType.percent, .4);

       temp95.AttachSkill(new Skill(combat.GetSkillData(1084)), .5f);
       combat.enemyData.Add(temp95);

       //**********************************60
       EnemyData temp96 = new EnemyData(60);
       temp96.name = "Watery Wizard";
       temp96.desc = "His parents never took him to the aquarium like he wanted and he ends up like this.";
       temp96.enemyType = EnemyType.normal;
       temp96.family = EnemyFamily.Humanoid;
       temp96.damageStat = Stats.intelligence;

       temp96.baseExpReward = .95;
       temp96.baseMulletsReward = 1.04;

       temp96.maxHPmult = 7.4;
       temp96.atkMult = .7;
       temp96.defMult = .82;
       temp96.intMult = 1.35;
       temp96.sptMult = 1.43;
       temp96.agiMult = .87;
       temp96.perMult = 1.05;
       temp96.lukMult = .92;
       temp96.aptMult = .87;
       temp96.mulMult = .93;

       temp96.aoe = true;
       temp96.buffer = true;

       temp96.dropTable.AddDrop(2081, 0.06, 1);
       temp96.dropTable.AddDrop(2080, 0.03, 1);
       temp96.dropTable.AddDrop(2519, 0.01, 1);

       // Id 60 attaches two properties, inflictSlow 0.2 and resistSeal 0.45.
       temp96.AttachSpecialProperty(GlobalModTypes.inflictSlow, ModType.percent, .2);
       temp96.AttachSpecialProperty(GlobalModTypes.resistSeal, ModType.percent, .45);

       temp96.AttachSkill(new Skill(combat.GetSkillData(1085)), .45f);
       combat.enemyData.Add(temp96);

       //********************************61
       EnemyData temp97 = new EnemyData(61);
       temp97.name = "Frosty Feruchemist";
       temp97.desc = "All he wanted for Christmas was a penguin, but since he didn't get it, look at what happened!";
       temp97.enemyType = EnemyType.normal;
       temp97.family = EnemyFamily.Humanoid;
       temp97.damageStat = Stats.intelligence;

       temp97.baseExpReward = .95;
       temp97.baseMulletsReward = 1.06;

       temp97.maxHPmult = 7.6;
       temp97.atkMult = .7;
       temp97.defMult = .81;
       temp97.intMult = 1.38;
       temp97.sptMult = 1.47;
       temp97.agiMult = .85;
       temp97.perMult = 1.04;
       temp97.lukMult = .9;
       temp97.aptMult = .8;
       temp97.mulMult = .9;

       temp97.aoe = true;
       temp97.buffer = true;

       temp97.dropTable.AddDrop(2082, 0.06, 1);
       temp97.dropTable.AddDrop(2081, 0.03, 1);
       temp97.dropTable.AddDrop(2519, 0.01, 1);

       // Ids 61 and 62 each attach three properties. Id 61 inflicts frozen at 0.3, the highest
       // inflict value in 56-62, and resists frozen and seal at 0.5.
       temp97.AttachSpecialProperty(GlobalModTypes.inflictFrozen, ModType.percent, .3);
       temp97.AttachSpecialProperty(GlobalModTypes.resistSeal, ModType.percent, .5);
       temp97.AttachSpecialProperty(GlobalModTypes.resistFrozen, ModType.percent, .5);

       temp97.AttachSkill(new Skill(combat.GetSkillData(1086)), .45f);
       combat.enemyData.Add(temp97);

       //**************************62
       EnemyData temp98 = new EnemyData(62);
       temp98.name = "Stupidity Sorcerer";
       temp98.desc = "All he wanted to be was the smart kid, but he was just really dumb";
       temp98.enemyType = EnemyType.normal;
       temp98.family = EnemyFamily.Humanoid;
       temp98.damageStat = Stats.intelligence;

       temp98.baseExpReward = .95;
       temp98.baseMulletsReward = 1.07;

       temp98.maxHPmult = 7.7;
       temp98.atkMult = .7;
       temp98.defMult = .8;
       temp98.intMult = 1.41;
       temp98.sptMult = 1.51;
       temp98.agiMult = .84;
       temp98.perMult = 1.03;
       temp98.lukMult = .91;
       temp98.aptMult = .82;
       temp98.mulMult = .91;

       temp98.aoe = true;
       temp98.buffer = true;

       temp98.dropTable.AddDrop(2083, 0.06, 1);
       temp98.dropTable.AddDrop(2082, 0.03, 1);
       temp98.dropTable.AddDrop(2519, 0.01, 1);

       temp98.AttachSpecialProperty(GlobalModTypes.inflictStupidified, ModType.percent, .2);
       temp98.AttachSpecialProperty(GlobalModTypes.resistSeal, ModType.percent, .55);
       temp98.AttachSpecialProperty(GlobalModTypes.resistStupidified, ModType.percent, .5);

       temp98.AttachSkill(new Skill(combat.GetSkillData(1087)), .45f);
       combat.enemyData.Add(temp98);



		//DEMONIC INVASION
		//ID 100-110


		//*************************100
		EnemyData temp99 = new EnemyData(100);
		// Demons 100 to 105 chain items from 2018 to 2023 and share drop id 2505 at 0.002, 0.004,
		// 0.006, 0.008, 0.01, 0.01.
		temp99.name = "Dorky Demon";
		temp99.desc = "An outcast grunt of the underworld that the other demons avoid";
		temp99.enemyType = EnemyType.normal;
		temp99.family = EnemyFamily.Demon;
		temp99.damageStat = Stats.attack;

		temp99.baseExpReward = 1f;
		temp99.baseMulletsReward = 1f;

		temp99.maxHPmult = 8f;
		temp99.atkMult = 1f;
		temp99.defMult = 1f;
		temp99.intMult = .5;
		temp99.sptMult = .6;
		temp99.agiMult = .85;
		temp99.perMult = 1f;
		temp99.lukMult = .9;
		temp99.aptMult = .7;
		temp99.mulMult = 1.1;

		// Ids 100 and 101 set aoe, 104 sets buffer, 105 sets both, and 102 and 103 set neither.
		temp99.aoe = true;

		temp99.dropTable.AddDrop(2018, 0.06, 1);
		temp99.dropTable.AddDrop(2505, 0.002, 1);

		temp99.AttachSkill(new Skill(combat.GetSkillData(1005)), .3f);
		combat.enemyData.Add(temp99);

	   //************************101
	   EnemyData temp100 = new EnemyData(101);
	   temp100.name = "Bloodied Beast";
	   temp100.desc = "A little crazy, a little excitable, a little deadly";
	   temp100.enemyType = EnemyType.normal;
	   temp100.family = EnemyFamily.Demon;
	   temp100.damageStat = Stats.attack;

	   temp100.baseExpReward = 1f;
	   temp100.baseMulletsReward = 1f;

	   temp100.maxHPmult = 8.5;
	   temp100.atkMult = 1.01;
	   temp100.defMult = 1.01;
	   temp100.intMult = .5;
	   temp100.sptMult = .6;
	   temp100.agiMult = .87;
	   temp100.perMult = 1f;
	   temp100.lukMult = .9;
	   temp100.aptMult = .7;
	   temp100.mulMult = 1.12;

	   temp100.aoe = true;

	   temp100.dropTable.AddDrop(2019, 0.06, 1);
	   temp100.dropTable.AddDrop(2018, 0.03, 1);
	   temp100.dropTable.AddDrop(2505, 0.004, 1);

	   // Id 101 inflicts bleed at 0.2. Id 103 inflicts it at 0.3 and uses the same skill data,
	   // 1040, at 0.4f instead of 0.3f.
	   temp100.AttachSpecialProperty(GlobalModTypes.inflictBleed, ModType.percent, .2);

	   temp100.AttachSkill(new Skill(combat.GetSkillData(1040)), .3f);
	   combat.enemyData.Add(temp100);

	   //*****************************102
	   EnemyData temp101 = new EnemyData(102);
	   temp101.name = "Jade Fiend";
	   temp101.desc = "This demon has stone for skin so any attempt to damage is going to be a little rocky";
	   temp101.enemyType = EnemyType.normal;
	   temp101.family = EnemyFamily.Demon;
	   temp101.damageStat = Stats.attack;

	   temp101.baseExpReward = 1f;
	   temp101.baseMulletsReward = 1f;

	   temp101.maxHPmult = 9f;
	   temp101.atkMult = 1.01;
	   // Apart from maxHPmult 9, id 102 matches id 101 except for defMult 1.41, and id 103 matches
	   // it except for atkMult 1.41 and defMult 0.9.
	   temp101.defMult = 1.41;
	   temp101.intMult = .5;
	   temp101.sptMult = .6;
	   temp101.agiMult = .87;
	   temp101.perMult = 1f;
	   temp101.lukMult = .9;
	   temp101.aptMult = .7;
	   temp101.mulMult = 1.12;

	   temp101.dropTable.AddDrop(2020, 0.06, 1);
	   temp101.dropTable.AddDrop(2019, 0.03, 1);
	   temp101.dropTable.AddDrop(2505, 0.006, 1);

	   temp101.AttachSkill(new Skill(combat.GetSkillData(1041)), .35f);
	   // Id 102 is the only entry in 100-105 with resist properties: bleed at 0.75 and stoned at
	   // 0.5.
	   temp101.AttachSpecialProperty(GlobalModTypes.resistBleed, ModType.percent, .75);
	   temp101.AttachSpecialProperty(GlobalModTypes.resistStoned, ModType.percent, .5);
	   combat.enemyData.Add(temp101);

	   //*******************************103
	   EnemyData temp102 = new EnemyData(103);
	   temp102.name = "Berzerk Demoniac";
	   temp102.desc = "This demon is totally bonkers crazy so you should probably kill it fast or run away!";
	   temp102.enemyType = EnemyType.normal;
	   temp102.family = EnemyFamily.Demon;
	   temp102.damageStat = Stats.attack;

	   temp102.baseExpReward = 1f;
	   temp102.baseMulletsReward = 1f;

	   temp102.maxHPmult = 9f;
	   temp102.atkMult = 1.41;
	   temp102.defMult = .9;
	   temp102.intMult = .5;
	   temp102.sptMult = .6;
	   temp102.agiMult = .87;
	   temp102.perMult = 1f;
	   temp102.lukMult = .9;
	   temp102.aptMult = .7;
	   temp102.mulMult = 1.12;

	   temp102.dropTable.AddDrop(2021, 0.06, 1);
	   temp102.dropTable.AddDrop(2020, 0.03, 1);
	   temp102.dropTable.AddDrop(2505, 0.008, 1);

	   temp102.AttachSpecialProperty(GlobalModTypes.inflictBleed, ModType.percent, .3);

	   temp102.AttachSkill(new Skill(combat.GetSkillData(1040)), .4f);
	   combat.enemyData.Add(temp102);

		//******************************104
		EnemyData temp103 = new EnemyData(104);
		temp103.name = "Infused Hellion";
		temp103.desc = "Those horns make me think messing with this thing is a really bad idea";
		temp103.enemyType = EnemyType.normal;
		temp103.family = EnemyFamily.Demon;
		temp103.damageStat = Stats.attack;

		temp103.baseExpReward = 1f;
		temp103.baseMulletsReward = 1f;

		temp103.maxHPmult = 9.1;
		temp103.atkMult = 1.01;
		temp103.defMult = 1f;
		temp103.intMult = .5;
		temp103.sptMult = .6;
		temp103.agiMult = .97;
		temp103.perMult = 1f;
		temp103.lukMult = .9;
		temp103.aptMult = .7;
		temp103.mulMult = .9;

		temp103.buffer = true;

		temp103.dropTable.AddDrop(2022, 0.06, 1);
		temp103.dropTable.AddDrop(2021, 0.03, 1);
		temp103.dropTable.AddDrop(2505, 0.01, 1);

		// Dazed is inflicted at 0.2 by 104 and 0.25 by 105. Both use their own skill data (1042,
		// 1043) at 0.4f.
		temp103.AttachSpecialProperty(GlobalModTypes.inflictDazed, ModType.percent, .2);
		temp103.AttachSkill(new Skill(combat.GetSkillData(1042)), .4f);
		combat.enemyData.Add(temp103);

		//*********************************105
		EnemyData temp104 = new EnemyData(105);
		temp104.name = "Charged Monstrosity";
		temp104.desc = "Maybe you can make friends and this thing power the fortress?";
		temp104.enemyType = EnemyType.normal;
		temp104.family = EnemyFamily.Demon;
		temp104.damageStat = Stats.attack;

		temp104.baseExpReward = 1f;
		temp104.baseMulletsReward = 1f;

		temp104.maxHPmult = 9.3;
		temp104.atkMult = 1.06;
		temp104.defMult = 1f;
		temp104.intMult = .5;
		temp104.sptMult = .6;
		temp104.agiMult = 1.04;
		temp104.perMult = 1f;
		temp104.lukMult = .9;
		temp104.aptMult = .7;
		temp104.mulMult = .9;

		temp104.aoe = true;
		temp104.buffer = true;

		temp104.dropTable.AddDrop(2023, 0.06, 1);
		temp104.dropTable.AddDrop(2022, 0.03, 1);
		temp104.dropTable.AddDrop(2505, 0.01, 1);

		temp104.AttachSpecialProperty(GlobalModTypes.inflictDazed, ModType.percent, .25);
		temp104.AttachSkill(new Skill(combat.GetSkillData(1043)), .4f);
		combat.enemyData.Add(temp104);

      	//*******************************106
       EnemyData temp105 = new EnemyData(106);
       // Ids 106 to 110 form a second demon chain: items 2072 to 2076, with shared id 2518 from
       // 0.002 to 0.01. All use intelligence damage and resistConfused 0.5, and maxHPmult goes
       // 9.5, 9.6, 9.6, 9.7, 9.8.
       temp105.name = "Darkspawn";
       temp105.desc = "I dunno, I've dated worse...";
       temp105.enemyType = EnemyType.normal;
       temp105.family = EnemyFamily.Demon;
       temp105.damageStat = Stats.intelligence;

       temp105.baseExpReward = 1.1;
       temp105.baseMulletsReward = 1f;

       temp105.maxHPmult = 9.5;
       temp105.atkMult = 1.1;
       temp105.defMult = 1.16;
       // intMult and sptMult rise together across 106-110: 1.3/1.6, 1.31/1.62, 1.31/1.62,
       // 1.35/1.65, 1.39/1.69.
       temp105.intMult = 1.3;
       temp105.sptMult = 1.6;
       temp105.agiMult = 1f;
       temp105.perMult = .9;
       temp105.lukMult = .8;
       temp105.aptMult = .9;
       temp105.mulMult = .8;

       temp105.aoe = true;
       temp105.buffer = true;

       temp105.dropTable.AddDrop(2072, 0.06, 1);
       temp105.dropTable.AddDrop(2518, 0.002, 1);

       temp105.AttachSkill(new Skill(combat.GetSkillData(1076)), .37f);
       temp105.AttachSpecialProperty(GlobalModTypes.resistConfused, ModType.percent, .5);
       combat.enemyData.Add(temp105);

       //**********************************107
       EnemyData temp106 = new EnemyData(107);
       temp106.name = "Carnage Darkspawn";
       temp106.desc = "It just wants to watch the world burn, basically.";
       temp106.enemyType = EnemyType.normal;
       temp106.family = EnemyFamily.Demon;
       temp106.damageStat = Stats.intelligence;

       temp106.baseExpReward = 1.11;
       temp106.baseMulletsReward = 1f;

       temp106.maxHPmult = 9.6;
       temp106.atkMult = 1.1;
       temp106.defMult = 1.16;
       temp106.intMult = 1.31;
       temp106.sptMult = 1.62;
       temp106.agiMult = 1f;
       temp106.perMult = .9;
       temp106.lukMult = .8;
       temp106.aptMult = .9;
       temp106.mulMult = .8;

       temp106.aoe = true;

       temp106.dropTable.AddDrop(2073, 0.06, 1);
       temp106.dropTable.AddDrop(2072, 0.03, 1);
       temp106.dropTable.AddDrop(2518, 0.004, 1);

       // Id 107 inflicts bleed at 0.3 and is the only darkspawn without buffer.
       temp106.AttachSpecialProperty(GlobalModTypes.inflictBleed, ModType.percent, .3);
       temp106.AttachSkill(new Skill(combat.GetSkillData(1077)), .39f);
       temp106.AttachSpecialProperty(GlobalModTypes.resistConfused, ModType.percent, .5);
       combat.enemyData.Add(temp106);

       //*********************************108
       EnemyData temp107 = new EnemyData (108);
       temp107.name = "Mischevious Darkspawn";
       temp107.desc = "Think Loki, but as a chaotic demon.";
       temp107.enemyType = EnemyType.normal;
       temp107.family = EnemyFamily.Demon;
       temp107.damageStat = Stats.intelligence;

       temp107.baseExpReward = 1.13;
       temp107.baseMulletsReward = 1f;

       // Ids 107 and 108 have identical stats. Id 108 adds buffer, inflicts dazed instead of
       // bleed, and has baseExpReward 1.13 against 1.11.
       temp107.maxHPmult = 9.6;
       temp107.atkMult = 1.1;
       temp107.defMult = 1.16;
       temp107.intMult = 1.31;
       temp107.sptMult = 1.62;
       temp107.agiMult = 1f;
       temp107.perMult = .9;
       temp107.lukMult = .8;
       temp107.aptMult = .9;
       temp107.mulMult = .8;

       temp107.aoe = true;
       temp107.buffer = true;

       temp107.dropTable.AddDrop(2074, 0.06, 1);
       temp107.dropTable.AddDrop(2073, 0.03, 1);
       temp107.dropTable.AddDrop(2518, 0.006, 1);

       temp107.AttachSpecialProperty(GlobalModTypes.inflictDazed, ModType.percent, .2);
       temp107.AttachSpecialProperty(GlobalModTypes.resistConfused, ModType.percent, .5);
       temp107.AttachSkill(new Skill(combat.GetSkillData(1078)), .39f);
       combat.enemyData.Add(temp107);

       //***********************************109
       EnemyData temp108 = new EnemyData (109);
       temp108.name = "Darkspawn of Stupidity";
       temp108.desc = "A demon that is radiating pure stupidity.";
       temp108.enemyType = EnemyType.normal;
       temp108.family = EnemyFamily.Demon;
       temp108.damageStat = Stats.intelligence;

       temp108.baseExpReward = 1.14;
       temp108.baseMulletsReward = 1f;

       temp108.maxHPmult = 9.7;
       temp108.atkMult = 1.1;
       temp108.defMult = 1.17;
       temp108.intMult = 1.35;
       temp108.sptMult = 1.65;
       temp108.agiMult = 1.02;
       temp108.perMult = .9;
       temp108.lukMult = .8;
       temp108.aptMult = .9;
       temp108.mulMult = .8;

       temp108.aoe = true;
       temp108.buffer = true;

       temp108.dropTable.AddDrop(2075, 0.06, 1);
       temp108.dropTable.AddDrop(2074, 0.03, 1);
       temp108.dropTable.AddDrop(2518, 0.008, 1);

       temp108.AttachSpecialProperty(GlobalModTypes.inflictStupidified, ModType.percent, .2);
       temp108.AttachSpecialProperty(GlobalModTypes.resistConfused, ModType.percent, .5);
       temp108.AttachSkill(new Skill(combat.GetSkillData(1079)), .4f);
       combat.enemyData.Add(temp108);

       //************************************110
       EnemyData temp109 = new EnemyData (110);
       temp109.name = "Infused Darkspawn";
       temp109.desc = "A demon that is infused with the power of pure stupidity.";
       temp109.enemyType = EnemyType.normal;
       temp109.family = EnemyFamily.Demon;
       temp109.damageStat = Stats.intelligence;

       temp109.baseExpReward = 1.15;
       temp109.baseMulletsReward = 1f;

       temp109.maxHPmult = 9.8;
       temp109.atkMult = 1.1;
       temp109.defMult = 1.19;
       temp109.intMult = 1.39;
       temp109.sptMult = 1.69;
       temp109.agiMult = 1.09;
       temp109.perMult = .9;
       temp109.lukMult = .8;
       temp109.aptMult = .9;
       temp109.mulMult = .8;

       temp109.aoe = true;
       temp109.buffer = true;

       temp109.dropTable.AddDrop(2076, 0.06, 1);
       temp109.dropTable.AddDrop(2075, 0.03, 1);
       temp109.dropTable.AddDrop(2518, 0.01, 1);

       temp109.AttachSpecialProperty(GlobalModTypes.inflictStupidified, ModType.percent, .25);
       temp109.AttachSpecialProperty(GlobalModTypes.resistConfused, ModType.percent, .5);
       // Id 110's 0.5f tops the darkspawn range of 0.37f, 0.39f, 0.39f, 0.4f, 0.5f.
       temp109.AttachSkill(new Skill(combat.GetSkillData(1080)), .5f);
       combat.enemyData.Add(temp109);



		//ACROSS THE APPALACHIANS
		//ID 200-206


		//*************************200
		EnemyData temp110 = new EnemyData(200);
		// Ids 200 to 202 are the only entries with damageStat agility. They chain items 2024 to
		// 2026 with 2506 at 0.002, 0.006, 0.01, and resistSlow climbs 0.75, 0.8, 0.85.
		temp110.name = "Nut Hunter";
		temp110.desc = "Watch out for the low blows (guard your nuts!)";
		temp110.enemyType = EnemyType.normal;
		temp110.family = EnemyFamily.Beast;
		temp110.damageStat = Stats.agility;

		temp110.baseExpReward = 1f;
		temp110.baseMulletsReward = 1.02;

		// perMult runs 1.4, 1.43, 1.49 and agiMult 1.1, 1.13, 1.19 across 200-202. All three set
		// aoe.
		temp110.maxHPmult = 7f;
		temp110.atkMult = .9;
		temp110.defMult = .7;
		temp110.intMult = .6;
		temp110.sptMult = .8;
		temp110.agiMult = 1.1;
		temp110.perMult = 1.4;
		temp110.lukMult = 1f;
		temp110.aptMult = .8;
		temp110.mulMult = 1.1;

		temp110.aoe = true;

		temp110.dropTable.AddDrop(2024, 0.06, 1);
		temp110.dropTable.AddDrop(2506, 0.002, 1);

		temp110.AttachSkill(new Skill(combat.GetSkillData(1009)), .35f);
		temp110.AttachSpecialProperty(GlobalModTypes.resistSlow, ModType.percent, .75);
		combat.enemyData.Add(temp110);

       //******************************201
       EnemyData temp111 = new EnemyData(201);
       temp111.name = "Mystic Squirrel";
       temp111.desc = "A fortune teller squirrel or something?  Watch out, it bites!";
       temp111.enemyType = EnemyType.normal;
       temp111.family = EnemyFamily.Beast;
       temp111.damageStat = Stats.agility;

       temp111.baseExpReward = 1f;
       temp111.baseMulletsReward = 1.03;

       temp111.maxHPmult = 7.2;
       temp111.atkMult = .9;
       temp111.defMult = .71;
       temp111.intMult = .6;
       temp111.sptMult = .81;
       temp111.agiMult = 1.13;
       temp111.perMult = 1.43;
       temp111.lukMult = 1f;
       temp111.aptMult = .8;
       temp111.mulMult = 1.13;

       temp111.aoe = true;

       temp111.dropTable.AddDrop(2025, 0.06, 1);
       temp111.dropTable.AddDrop(2024, 0.03, 1);
       temp111.dropTable.AddDrop(2506, 0.006, 1);

       temp111.AttachSpecialProperty(GlobalModTypes.inflictDazed, ModType.percent, .15);
       temp111.AttachSpecialProperty(GlobalModTypes.resistSlow, ModType.percent, .8);
       temp111.AttachSkill(new Skill(combat.GetSkillData(1044)), .33f);
       combat.enemyData.Add(temp111);

	   //*********************************202

	   EnemyData temp112 = new EnemyData(202);
       temp112.name = "Skull Collector";
       temp112.desc = "It didn't find that skull, it killed its owner and ate the flesh off it until it was clean";
       temp112.enemyType = EnemyType.normal;
       temp112.family = EnemyFamily.Beast;
       temp112.damageStat = Stats.agility;

       temp112.baseExpReward = 1f;
       temp112.baseMulletsReward = 1.05;

       temp112.maxHPmult = 7.5;
       temp112.atkMult = .9;
       temp112.defMult = .75;
       temp112.intMult = .6;
       temp112.sptMult = .85;
       temp112.agiMult = 1.19;
       temp112.perMult = 1.49;
       temp112.lukMult = 1f;
       temp112.aptMult = .8;
       temp112.mulMult = 1.19;

       temp112.aoe = true;
       temp112.buffer = true;

       temp112.dropTable.AddDrop(2026, 0.06, 1);
       temp112.dropTable.AddDrop(2025, 0.03, 1);
       temp112.dropTable.AddDrop(2506, 0.01, 1);

       // Id 202 inflicts fear at 0.15 and is the only one of 200-202 with buffer.
       temp112.AttachSpecialProperty(GlobalModTypes.inflictFear, ModType.percent, .15);
       temp112.AttachSpecialProperty(GlobalModTypes.resistSlow, ModType.percent, .85);
       temp112.AttachSkill(new Skill(combat.GetSkillData(1050)), .36f);
       combat.enemyData.Add(temp112);

       //************************203
       EnemyData temp113 = new EnemyData(203);
       // Ids 203 to 206 all carry resistAllStatus 0.2 and inflict at 0.1: poison for 203 and
       // berzerk for 204-206. Ids 203-205 share skill data 1012 at 0.3f, 0.35f, 0.4f and the drop
       // id 2510.
       temp113.name = "Devil Dingle Berry";
       temp113.desc = "I think it might be poisonous.  Not sure.  Maybe take a bite and see?";
       temp113.enemyType = EnemyType.normal;
       temp113.family = EnemyFamily.Beast;
       temp113.damageStat = Stats.attack;

       temp113.baseExpReward = 1.01;
       temp113.baseMulletsReward = .99;

       temp113.maxHPmult = 9.5;
       temp113.atkMult = .95;
       temp113.defMult = .9;
       temp113.intMult = .7;
       temp113.sptMult = .95;
       temp113.agiMult = .8;
       temp113.perMult = .8;
       temp113.lukMult = 1f;
       temp113.aptMult = .8;
       temp113.mulMult = .8;

       // Id 203 is the only entry in 203-206 that sets aoe.
       temp113.aoe = true;

       temp113.dropTable.AddDrop(2037, 0.06, 1);
       temp113.dropTable.AddDrop(2510, 0.002, 1);

       temp113.AttachSpecialProperty(GlobalModTypes.inflictPoison, ModType.percent, .1);
       temp113.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .2);
       temp113.AttachSkill(new Skill(combat.GetSkillData(1012)), .3f);
       combat.enemyData.Add(temp113);

       //*********************************204
       EnemyData temp114 = new EnemyData(204);
       temp114.name = "Crazy Attack Fruit";
       temp114.desc = "It is a plant, how dangerous could it be?";
       temp114.enemyType = EnemyType.normal;
       temp114.family = EnemyFamily.Beast;
       temp114.damageStat = Stats.attack;

       temp114.baseExpReward = 1.01;
       temp114.baseMulletsReward = .99;

       temp114.maxHPmult = 10f;
       temp114.atkMult = .96;
       temp114.defMult = .92;
       temp114.intMult = .7;
       temp114.sptMult = .97;
       temp114.agiMult = .82;
       temp114.perMult = .8;
       temp114.lukMult = 1f;
       temp114.aptMult = .8;
       temp114.mulMult = .8;

       temp114.dropTable.AddDrop(2038, 0.06, 1);
       temp114.dropTable.AddDrop(2037, 0.03, 1);
       temp114.dropTable.AddDrop(2510, 0.006, 1);

       temp114.AttachSpecialProperty(GlobalModTypes.inflictBerzerk, ModType.percent, .1);
       temp114.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .2);
       temp114.AttachSkill(new Skill(combat.GetSkillData(1012)), .35f);
       combat.enemyData.Add(temp114);

       //*********************************205
       EnemyData temp115 = new EnemyData (205);
       temp115.name = "Berzerk Berry Bunch";
       temp115.desc = "You're about to be beaten up by some fruit.  Pathetic.";
       temp115.enemyType = EnemyType.normal;
       temp115.family = EnemyFamily.Beast;
       temp115.damageStat = Stats.attack;

       temp115.baseExpReward = 1.01;
       temp115.baseMulletsReward = .99;

       temp115.maxHPmult = 10.5;
       temp115.atkMult = .97;
       temp115.defMult = .95;
       temp115.intMult = .7;
       temp115.sptMult = .99;
       temp115.agiMult = .85;
       temp115.perMult = .8;
       temp115.lukMult = 1f;
       temp115.aptMult = .8;
       temp115.mulMult = .8;

       temp115.dropTable.AddDrop(2039, 0.06, 1);
       temp115.dropTable.AddDrop(2038, 0.03, 1);
       temp115.dropTable.AddDrop(2510, 0.01, 1);

       temp115.AttachSpecialProperty(GlobalModTypes.inflictBerzerk, ModType.percent, .1);
       temp115.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .2);
       temp115.AttachSkill(new Skill(combat.GetSkillData(1012)), .4f);
       combat.enemyData.Add(temp115);

       //**********************************206
       EnemyData temp116 = new EnemyData (206);
       temp116.name = "Mutant ROUS";
       temp116.desc = "\"Mutant ROUSes?  I don't think they exist.\" - Eastley, noted idiot";
       temp116.enemyType = EnemyType.normal;
       temp116.family = EnemyFamily.Beast;
       temp116.damageStat = Stats.attack;

       // Id 206 has its own skill data, 1103, and lukMult 1.5, while the other entries in 200-205
       // use 1.
       temp116.baseExpReward = 1.05;
       temp116.baseMulletsReward = 1.05;

       temp116.maxHPmult = 10.5;
       temp116.atkMult = 1.05;
       temp116.defMult = .97;
       temp116.intMult = .85;
       temp116.sptMult = 1.03;
       temp116.agiMult = 1.06;
       temp116.perMult = .95;
       temp116.lukMult = 1.5;
       temp116.aptMult = .9;
       temp116.mulMult = .9;

       // Id 206 has a single drop row, 2096 at 0.05. No other normal-type entry uses that rate.
       temp116.dropTable.AddDrop(2096, 0.05, 1);

       temp116.AttachSpecialProperty(GlobalModTypes.inflictBerzerk, ModType.percent, .1);
       temp116.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .2);
       temp116.AttachSkill(new Skill(combat.GetSkillData(1103)), .4f);
       combat.enemyData.Add(temp116);



		//CEMETERY SNOOP DINGO
		//ID 300-311


		//***********************************300
       EnemyData temp117 = new EnemyData(300);
       // Every undead from 300 to 311 attaches resistPoison with the value 1. Ids 310 and 311 pass
       // the int literal 1, which converts to double implicitly like the 1f elsewhere.
       temp117.name = "Undead Diviner";
       temp117.desc = "She's dead, and she wants you to join her.";
       temp117.enemyType = EnemyType.normal;
       temp117.family = EnemyFamily.Undead;
       temp117.damageStat = Stats.intelligence;

       temp117.baseExpReward = .1;
       temp117.baseMulletsReward = 1.04;

       temp117.maxHPmult = 8.5;
       temp117.atkMult = .8;
       temp117.defMult = .85;
       temp117.intMult = 1.59;
       temp117.sptMult = 1.65;
       temp117.agiMult = .9;
       temp117.perMult = 1.3;
       temp117.lukMult = .9;
       temp117.aptMult = .9;
       temp117.mulMult = 1.15;

       // Id 300 drops 2094 and the shared id 2503 at 0.01, the same shared id as the casters 33 to
       // 36.
       temp117.dropTable.AddDrop(2094, 0.06, 1);
       temp117.dropTable.AddDrop(2503, 0.01, 1);

       temp117.AttachSkill(new Skill(combat.GetSkillData(1036)), .3f);
       temp117.AttachSpecialProperty(GlobalModTypes.resistPoison, ModType.percent, 1f);
       combat.enemyData.Add(temp117);

       //**********************************301
       EnemyData temp118 = new EnemyData (301);
       // Ids 301 to 305 chain items from 2040 to 2044. Id 301 uses shared id 2510 at 0.002, the id
       // ids 203-205 also use, while 302-305 switch to 2511 at 0.004, 0.006, 0.008, 0.01.
       temp118.name = "Walking Dead";
       temp118.desc = "This guy has nothing to do with the TV show - he hates TV.";
       temp118.enemyType = EnemyType.normal;
       temp118.family = EnemyFamily.Undead;
       temp118.damageStat = Stats.attack;

       temp118.baseExpReward = 1f;
       temp118.baseMulletsReward = 1f;

       temp118.maxHPmult = 9f;
       temp118.atkMult = 1f;
       temp118.defMult = 1.1;
       temp118.intMult = .4;
       temp118.sptMult = 1.1;
       // Across 301-305, agiMult stays between 0.63 and 0.69 and perMult between 0.62 and 0.69,
       // while defMult climbs 1.1, 1.11, 1.12, 1.13, 1.15.
       temp118.agiMult = .63;
       temp118.perMult = .62;
       temp118.lukMult = 1f;
       temp118.aptMult = .7;
       temp118.mulMult = .4;

       temp118.dropTable.AddDrop(2040, 0.06, 1);
       temp118.dropTable.AddDrop(2510, 0.002, 1);

       // Skill data 1013 serves 301, 302 and 304 with 0.3f, 0.35f and 0.45f.
       temp118.AttachSkill(new Skill(combat.GetSkillData(1013)), .3f);
       temp118.AttachSpecialProperty(GlobalModTypes.resistPoison, ModType.percent, 1f);
       combat.enemyData.Add(temp118);

       //************************************302
       EnemyData temp119 = new EnemyData (302);
       temp119.name = "Zombie";
       temp119.desc = "Zah-ahm-bee, Zah-ahm-bee, Zah-ahm-bee-ee-ee-ee-oh! oOoOoOoOoOoO!";
       temp119.enemyType = EnemyType.normal;
       temp119.family = EnemyFamily.Undead;
       temp119.damageStat = Stats.attack;

       temp119.baseExpReward = 1f;
       temp119.baseMulletsReward = 1f;

       temp119.maxHPmult = 9.2;
       temp119.atkMult = 1.01;
       temp119.defMult = 1.11;
       temp119.intMult = .4;
       temp119.sptMult = 1.11;
       temp119.agiMult = .63;
       temp119.perMult = .62;
       temp119.lukMult = 1f;
       temp119.aptMult = .7;
       temp119.mulMult = .4;

       temp119.dropTable.AddDrop(2041, 0.06, 1);
       temp119.dropTable.AddDrop(2040, 0.03, 1);
       temp119.dropTable.AddDrop(2511, 0.004, 1);

       temp119.AttachSkill(new Skill(combat.GetSkillData(1013)), .35f);
       temp119.AttachSpecialProperty(GlobalModTypes.resistPoison, ModType.percent, 1f);
       combat.enemyData.Add(temp119);

       //***********************************303
       EnemyData temp120 = new EnemyData (303);
       temp120.name = "Brainless Ghoul";
       temp120.desc = "No brain = seriously stupid. Watch out, that is contangeous!";
       temp120.enemyType = EnemyType.normal;
       temp120.family = EnemyFamily.Undead;
       temp120.damageStat = Stats.attack;

       temp120.baseExpReward = 1f;
       temp120.baseMulletsReward = 1f;

       temp120.maxHPmult = 9.3;
       temp120.atkMult = 1.02;
       temp120.defMult = 1.12;
       temp120.intMult = .4;
       temp120.sptMult = 1.11;
       temp120.agiMult = .65;
       temp120.perMult = .62;
       temp120.lukMult = 1f;
       temp120.aptMult = .7;
       temp120.mulMult = .4;

       temp120.aoe = true;
       // Id 303 is the only entry in 301-305 with aoe or buffer, and it inflicts stupidified at
       // 0.05.
       temp120.buffer = true;

       temp120.dropTable.AddDrop(2042, 0.06, 1);
       temp120.dropTable.AddDrop(2041, 0.03, 1);
       temp120.dropTable.AddDrop(2511, 0.006, 1);

       temp120.AttachSpecialProperty(GlobalModTypes.inflictStupidified, ModType.percent, .05);
       temp120.AttachSpecialProperty(GlobalModTypes.resistPoison, ModType.percent, 1f);
       temp120.AttachSkill(new Skill(combat.GetSkillData(1045)), .35f);
       combat.enemyData.Add(temp120);

       //*********************************304
       EnemyData temp121 = new EnemyData (304);
       temp121.name = "Poisonous Shambler";
       temp121.desc = "Extra poisonous dead walking thing... gross";
       temp121.enemyType = EnemyType.normal;
       temp121.family = EnemyFamily.Undead;
       temp121.damageStat = Stats.attack;

       temp121.baseExpReward = 1f;
       temp121.baseMulletsReward = 1f;

       temp121.maxHPmult = 9.5;
       temp121.atkMult = 1.03;
       temp121.defMult = 1.13;
       temp121.intMult = .4;
       temp121.sptMult = 1.15;
       temp121.agiMult = .65;
       temp121.perMult = .62;
       temp121.lukMult = 1f;
       temp121.aptMult = .7;
       temp121.mulMult = .4;

       temp121.dropTable.AddDrop(2043, 0.06, 1);
       temp121.dropTable.AddDrop(2042, 0.03, 1);
       temp121.dropTable.AddDrop(2511, 0.008, 1);

       // Id 304 is the only entry in 301-305 that inflicts poison, at 0.25, while resisting poison
       // at 1 like the rest.
       temp121.AttachSpecialProperty(GlobalModTypes.inflictPoison, ModType.percent, .25);
       temp121.AttachSkill(new Skill(combat.GetSkillData(1013)), .45f);
       temp121.AttachSpecialProperty(GlobalModTypes.resistPoison, ModType.percent, 1f);
       combat.enemyData.Add(temp121);

       //*******************************305
       EnemyData temp122 = new EnemyData (305);
       temp122.name = "Gangrenous Ghast";
       temp122.desc = "I guess the more they rot the powerful they get?  Strange, but ok";
       temp122.enemyType = EnemyType.normal;
       temp122.family = EnemyFamily.Undead;
       temp122.damageStat = Stats.attack;

       temp122.baseExpReward = 1f;
       temp122.baseMulletsReward = 1f;

       temp122.maxHPmult = 9.7;
       temp122.atkMult = 1.05;
       temp122.defMult = 1.15;
       temp122.intMult = .4;
       temp122.sptMult = 1.19;
       temp122.agiMult = .69;
       temp122.perMult = .69;
       temp122.lukMult = 1f;
       temp122.aptMult = .7;
       temp122.mulMult = .45;

       temp122.dropTable.AddDrop(2044, 0.06, 1);
       temp122.dropTable.AddDrop(2043, 0.03, 1);
       temp122.dropTable.AddDrop(2511, 0.01, 1);

       temp122.AttachSkill(new Skill(combat.GetSkillData(1046)), .45f);
       temp122.AttachSpecialProperty(GlobalModTypes.resistPoison, ModType.percent, 1f);
       combat.enemyData.Add(temp122);

       //***********************************306
       EnemyData temp123 = new EnemyData (306);
       // Id 306 stands apart in the undead range. It drops 2095 and shared id 2517, which the lazy
       // dragons 705-711 also use, and its skill data 1068 is shared with 706 and 707.
       temp123.name = "Lazy Zombie Dragon";
       temp123.desc = "It is dying to meet you... and probably eat you";
       temp123.enemyType = EnemyType.normal;
       temp123.family = EnemyFamily.Undead;
       temp123.damageStat = Stats.attack;

       temp123.baseExpReward = 1.05;
       temp123.baseMulletsReward = 1.06;

       temp123.maxHPmult = 11.8;
       temp123.atkMult = 1.08;
       temp123.defMult = .95;
       temp123.intMult = 1.05;
       temp123.sptMult = 1.16;
       temp123.agiMult = .8;
       temp123.perMult = 1f;
       temp123.lukMult = .95;
       temp123.aptMult = .97;
       temp123.mulMult = 1.1;

       temp123.dropTable.AddDrop(2095, 0.06, 1);
       temp123.dropTable.AddDrop(2517, 0.01, 1);

       temp123.AttachSkill(new Skill(combat.GetSkillData(1068)), .43f);
       temp123.AttachSpecialProperty(GlobalModTypes.resistPoison, ModType.percent, 1f);
       // AttachDefaultStatusEffect takes a status, a float and a double. Id 306 is the only entry
       // given inspired (15f, 0.7). Ogurt (501) gets berzerk (12f, 0.5), and each lazy dragon from
       // 705 to 711 gets slow (15f, 0.5).
       temp123.AttachDefaultStatusEffect(StatusEffects.inspired, 15f, .7);

       combat.enemyData.Add(temp123);

       //**************************307
       EnemyData temp124 = new EnemyData (307);
       // Ids 307 to 311 are intelligence casters. They chain items from 2084 to 2088 with 2520 at
       // 0.002 up to 0.01, and sptMult rises 1.5, 1.55, 1.61, 1.65, 1.69.
       temp124.name = "Corpse Conjurer";
       temp124.desc = "He doesn't conjure corpses, he is a corpse that conjures - big difference!";
       temp124.enemyType = EnemyType.normal;
       temp124.family = EnemyFamily.Undead;
       temp124.damageStat = Stats.intelligence;

       temp124.baseExpReward = 1.02;
       temp124.baseMulletsReward = .99;

       temp124.maxHPmult = 9f;
       temp124.atkMult = .8;
       temp124.defMult = .9;
       temp124.intMult = 1.1;
       temp124.sptMult = 1.5;
       temp124.agiMult = .9;
       temp124.perMult = .9;
       temp124.lukMult = 1f;
       temp124.aptMult = .6;
       temp124.mulMult = .9;

       temp124.dropTable.AddDrop(2084, 0.06, 1);
       temp124.dropTable.AddDrop(2520, 0.002, 1);

       temp124.AttachSkill(new Skill(combat.GetSkillData(1088)), .45f);
       temp124.AttachSpecialProperty(GlobalModTypes.resistPoison, ModType.percent, 1f);
       combat.enemyData.Add(temp124);

       //*******************************308
       EnemyData temp125 = new EnemyData (308);
       temp125.name = "Skeletal Spellbinder";
       temp125.desc = "His diet is definitely working!";
       temp125.enemyType = EnemyType.normal;
       temp125.family = EnemyFamily.Undead;
       temp125.damageStat = Stats.intelligence;

       temp125.baseExpReward = 1.02;
       temp125.baseMulletsReward = .99;

       temp125.maxHPmult = 9.2;
       temp125.atkMult = .8;
       temp125.defMult = .91;
       temp125.intMult = 1.15;
       temp125.sptMult = 1.55;
       temp125.agiMult = .91;
       temp125.perMult = .9;
       temp125.lukMult = 1f;
       temp125.aptMult = .6;
       temp125.mulMult = .9;

       // Among 307-311, ids 308 and 311 set buffer and 309 sets aoe.
       temp125.buffer = true;

       temp125.dropTable.AddDrop(2085, 0.06, 1);
       temp125.dropTable.AddDrop(2084, 0.03, 1);
       temp125.dropTable.AddDrop(2520, 0.004, 1);

       temp125.AttachSkill(new Skill(combat.GetSkillData(1089)), .4f);
       temp125.AttachSpecialProperty(GlobalModTypes.resistPoison, ModType.percent, 1f);
       combat.enemyData.Add(temp125);

       //**********************************309
       EnemyData temp126 = new EnemyData (309);
       temp126.name = "Charred Conjurer";
       temp126.desc = "His metabolism must be super high - he burns calories like crazy!";
       temp126.enemyType = EnemyType.normal;
       temp126.family = EnemyFamily.Undead;
       temp126.damageStat = Stats.intelligence;

       temp126.baseExpReward = 1.02;
       temp126.baseMulletsReward = .99;

       temp126.maxHPmult = 9.4;
       temp126.atkMult = .8;
       temp126.defMult = .92;
       temp126.intMult = 1.21;
       temp126.sptMult = 1.61;
       temp126.agiMult = .92;
       temp126.perMult = .91;
       temp126.lukMult = 1f;
       temp126.aptMult = .6;
       temp126.mulMult = .91;

       temp126.aoe = true;

       temp126.dropTable.AddDrop(2086, 0.06, 1);
       temp126.dropTable.AddDrop(2085, 0.03, 1);
       temp126.dropTable.AddDrop(2520, 0.006, 1);

       temp126.AttachSpecialProperty(GlobalModTypes.inflictBurn, ModType.percent, .2);
       temp126.AttachSpecialProperty(GlobalModTypes.resistPoison, ModType.percent, 1f);
       temp126.AttachSkill(new Skill(combat.GetSkillData(1090)), .5f);
       combat.enemyData.Add(temp126);

       //***********************************310
       EnemyData temp127 = new EnemyData (310);
       temp127.name = "Electric Skeleton";
       temp127.desc = "He is going to charge you for this encounter and his rates are high!";
       temp127.enemyType = EnemyType.normal;
       temp127.family = EnemyFamily.Undead;
       temp127.damageStat = Stats.intelligence;

       temp127.baseExpReward = 1.04;
       temp127.baseMulletsReward = .99;

       temp127.maxHPmult = 9.6;
       temp127.atkMult = .8;
       temp127.defMult = .94;
       temp127.intMult = 1.25;
       temp127.sptMult = 1.65;
       temp127.agiMult = .94;
       temp127.perMult = .91;
       temp127.lukMult = 1f;
       temp127.aptMult = .6;
       temp127.mulMult = .91;

       temp127.dropTable.AddDrop(2087, 0.06, 1);
       temp127.dropTable.AddDrop(2086, 0.03, 1);
       temp127.dropTable.AddDrop(2520, 0.008, 1);

       // Id 310 inflicts dazed at 0.2, 309 burn at 0.2 and 311 stupidified at 0.2. Ids 307 and 308
       // inflict nothing.
       temp127.AttachSpecialProperty(GlobalModTypes.inflictDazed, ModType.percent, .2);
       temp127.AttachSpecialProperty(GlobalModTypes.resistPoison, ModType.percent, 1);
       temp127.AttachSkill(new Skill(combat.GetSkillData(1091)), .5f);
       combat.enemyData.Add(temp127);

       //*************************************311
       EnemyData temp128 = new EnemyData (311);
       temp128.name = "Stupid Skelemage";
       temp128.desc = "Legs are stupid, who needs legs?";
       temp128.enemyType = EnemyType.normal;
       temp128.family = EnemyFamily.Undead;
       temp128.damageStat = Stats.intelligence;

       temp128.baseExpReward = 1.04;
       temp128.baseMulletsReward = .99;

       temp128.maxHPmult = 9.8;
       temp128.atkMult = .8;
       temp128.defMult = .96;
       temp128.intMult = 1.29;
       temp128.sptMult = 1.69;
       temp128.agiMult = .95;
       temp128.perMult = .91;
       temp128.lukMult = 1f;
       temp128.aptMult = .6;
       temp128.mulMult = .91;

       temp128.buffer = true;

       temp128.dropTable.AddDrop(2088, 0.06, 1);
       temp128.dropTable.AddDrop(2087, 0.03, 1);
       temp128.dropTable.AddDrop(2520, 0.01, 1);

       temp128.AttachSpecialProperty(GlobalModTypes.inflictStupidified, ModType.percent, .2);
       temp128.AttachSpecialProperty(GlobalModTypes.resistPoison, ModType.percent, 1);
       temp128.AttachSkill(new Skill(combat.GetSkillData(1092)), .5f);
       combat.enemyData.Add(temp128);



		//WRAITH TOWN
		//ID 400-409


		//********************************400
		EnemyData temp129 = new EnemyData(400);
       // Mech entries 400 to 409 all use damageStat aptitude, resistPoison 1 and resistAllStatus
       // between 0.5 and 0.9.
       temp129.name = "Mecha Massacre Mouse";
       temp129.desc = "This thing used to entertain kids, but now it is a crazy murder bot.  Nice.";
       temp129.enemyType = EnemyType.normal;
       temp129.family = EnemyFamily.Mech;
       temp129.damageStat = Stats.aptitude;

       temp129.baseExpReward = 1.06;
       temp129.baseMulletsReward = .91;

       temp129.maxHPmult = 9.2;
       temp129.atkMult = 1.02;
       temp129.defMult = .97;
       temp129.intMult = .95;
       temp129.sptMult = .75;
       temp129.agiMult = .99;
       temp129.perMult = .95;
       temp129.lukMult = 1.01;
       temp129.aptMult = 1.1;
       temp129.mulMult = .93;

       // Ids 400 and 409 have one drop row each and no shared id. The others pair their item with
       // 2522, 2523 or 2524 at a flat 0.01.
       temp129.dropTable.AddDrop(2102, 0.06, 1);

       // Id 400 is the only mech in 400-409 that inflicts a status, fear at 0.15.
       temp129.AttachSpecialProperty(GlobalModTypes.inflictFear, ModType.percent, .15);
       temp129.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .5);
       temp129.AttachSpecialProperty(GlobalModTypes.resistPoison, ModType.percent, 1f);
       temp129.AttachSkill(new Skill(combat.GetSkillData(1113)), .3f);
       combat.enemyData.Add(temp129);

       //***********************************401
       EnemyData temp130 = new EnemyData(401);
       temp130.name = "Junk Bot";
       temp130.desc = "Relatively crappy mech running on bad hardware and buggy software.";
       temp130.enemyType = EnemyType.normal;
       temp130.family = EnemyFamily.Mech;
       temp130.damageStat = Stats.aptitude;

       temp130.baseExpReward = 1.05;
       temp130.baseMulletsReward = .92;

       temp130.maxHPmult = 9.2;
       temp130.atkMult = 1.02;
       temp130.defMult = .98;
       temp130.intMult = .92;
       temp130.sptMult = .78;
       temp130.agiMult = .96;
       temp130.perMult = .95;
       temp130.lukMult = 1.01;
       temp130.aptMult = 1.09;
       temp130.mulMult = .92;

       // Ids 401-403 chain 2097-2099 with 2522, ids 404 and 405 drop 2101 and 2100 with 2523, and
       // ids 406-408 chain 2103-2105 with 2524. resistAllStatus climbs 0.5, 0.7, 0.9 in the first
       // chain and 0.5, 0.6, 0.75 in the last.
       temp130.dropTable.AddDrop(2097, 0.06, 1);
       temp130.dropTable.AddDrop(2522, 0.01, 1);

       temp130.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .5);
       temp130.AttachSpecialProperty(GlobalModTypes.resistPoison, ModType.percent, 1f);
       temp130.AttachSkill(new Skill(combat.GetSkillData(1106)), .3f);
       combat.enemyData.Add(temp130);

       //********************************402
       EnemyData temp131 = new EnemyData (402);
       temp131.name = "Upgraded Junk Bot";
       temp131.desc = "Relatively crappy mech, but upgraded with some better weapons and armor.";
       temp131.enemyType = EnemyType.normal;
       temp131.family = EnemyFamily.Mech;
       temp131.damageStat = Stats.aptitude;

       temp131.baseExpReward = 1.05;
       temp131.baseMulletsReward = .92;

       temp131.maxHPmult = 9.5;
       temp131.atkMult = 1.02;
       temp131.defMult = 1.04;
       temp131.intMult = .92;
       temp131.sptMult = .8;
       temp131.agiMult = .97;
       temp131.perMult = .98;
       temp131.lukMult = 1.01;
       temp131.aptMult = 1.12;
       temp131.mulMult = .91;

       // Id 402 is the only mech in 400-409 with aoe, and none of them sets buffer.
       temp131.aoe = true;

       temp131.dropTable.AddDrop(2098, 0.06, 1);
       temp131.dropTable.AddDrop(2097, 0.03, 1);
       temp131.dropTable.AddDrop(2522, 0.01, 1);

       temp131.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .7);
       temp131.AttachSpecialProperty(GlobalModTypes.resistPoison, ModType.percent, 1f);
       temp131.AttachSkill(new Skill(combat.GetSkillData(1110)), .3f);
       combat.enemyData.Add(temp131);

       //*********************************403
       EnemyData temp132 = new EnemyData (403);
       temp132.name = "Junkernut Bot";
       temp132.desc = "Relatively crappy mech, but turned into a near unstoppable beast through upgrades";
       temp132.enemyType = EnemyType.normal;
       temp132.family = EnemyFamily.Mech;
       temp132.damageStat = Stats.aptitude;

       temp132.baseExpReward = 1.05;
       temp132.baseMulletsReward = .92;

       temp132.maxHPmult = 9.5;
       temp132.atkMult = 1.02;
       temp132.defMult = 1.14;
       temp132.intMult = .9;
       temp132.sptMult = .8;
       temp132.agiMult = .93;
       temp132.perMult = .95;
       temp132.lukMult = 1f;
       temp132.aptMult = 1.15;
       temp132.mulMult = .91;

       temp132.dropTable.AddDrop(2099, 0.06, 1);
       temp132.dropTable.AddDrop(2098, 0.03, 1);
       temp132.dropTable.AddDrop(2522, 0.01, 1);

       temp132.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .9);
       temp132.AttachSpecialProperty(GlobalModTypes.resistPoison, ModType.percent, 1f);
       temp132.AttachSkill(new Skill(combat.GetSkillData(1111)), .3f);
       combat.enemyData.Add(temp132);

       //**********************************404
       EnemyData temp133 = new EnemyData (404);
       temp133.name = "Rocket Drone";
       temp133.desc = "Quick, lightweight drone that shoots small rockets";
       temp133.enemyType = EnemyType.normal;
       temp133.family = EnemyFamily.Mech;
       temp133.damageStat = Stats.aptitude;

       temp133.baseExpReward = 1.05;
       temp133.baseMulletsReward = .92;

       temp133.maxHPmult = 9f;
       temp133.atkMult = 1f;
       temp133.defMult = .77;
       temp133.intMult = .9;
       temp133.sptMult = .6;
       // Drones 404 and 405 have the lowest defMult in the mech group (0.77 and 0.79) and the
       // highest agiMult (1.4 and 1.45).
       temp133.agiMult = 1.4;
       temp133.perMult = 1.5;
       temp133.lukMult = 1f;
       temp133.aptMult = 1.05;
       temp133.mulMult = .9;

       temp133.dropTable.AddDrop(2101, 0.06, 1);
       temp133.dropTable.AddDrop(2523, 0.01, 1);

       temp133.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .5);
       temp133.AttachSpecialProperty(GlobalModTypes.resistPoison, ModType.percent, 1f);
       temp133.AttachSkill(new Skill(combat.GetSkillData(1105)), .3f);
       combat.enemyData.Add(temp133);

       //********************************405
       EnemyData temp134 = new EnemyData (405);
       temp134.name = "Cutter Drone";
       temp134.desc = "Quick, lightweight drone that will chop your face off and enjoy doing it... as much as programming can enjoy something, anyway.";
       temp134.enemyType = EnemyType.normal;
       temp134.family = EnemyFamily.Mech;
       temp134.damageStat = Stats.aptitude;

       temp134.baseExpReward = 1.05;
       temp134.baseMulletsReward = .92;

       temp134.maxHPmult = 9.1;
       temp134.atkMult = 1f;
       temp134.defMult = .79;
       temp134.intMult = .9;
       temp134.sptMult = .6;
       temp134.agiMult = 1.45;
       temp134.perMult = 1.2;
       temp134.lukMult = 1f;
       temp134.aptMult = 1.05;
       temp134.mulMult = .9;

       temp134.dropTable.AddDrop(2100, 0.06, 1);
       temp134.dropTable.AddDrop(2523, 0.01, 1);

       temp134.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .5);
       temp134.AttachSpecialProperty(GlobalModTypes.resistPoison, ModType.percent, 1f);
       temp134.AttachSkill(new Skill(combat.GetSkillData(1104)), .3f);
       combat.enemyData.Add(temp134);

       //**********************************406
       EnemyData temp135 = new EnemyData (406);
       temp135.name = "Cyberdork Systems Model 101";
       temp135.desc = "A sleek, fast android that wants to kill you... double kill you if your name is John Connor";
       temp135.enemyType = EnemyType.normal;
       temp135.family = EnemyFamily.Mech;
       temp135.damageStat = Stats.aptitude;

       temp135.baseExpReward = 1.05;
       temp135.baseMulletsReward = .92;

       temp135.maxHPmult = 9.5;
       temp135.atkMult = 1f;
       temp135.defMult = .95;
       temp135.intMult = .9;
       temp135.sptMult = .8;
       temp135.agiMult = 1.3;
       temp135.perMult = 1.1;
       temp135.lukMult = 1f;
       temp135.aptMult = 1.1;
       temp135.mulMult = .9;

       temp135.dropTable.AddDrop(2103, 0.06, 1);
       temp135.dropTable.AddDrop(2524, 0.01, 1);

       temp135.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .5);
       temp135.AttachSpecialProperty(GlobalModTypes.resistPoison, ModType.percent, 1f);
       temp135.AttachSkill(new Skill(combat.GetSkillData(1107)), .3f);
       combat.enemyData.Add(temp135);

       //****************************407
       EnemyData temp136 = new EnemyData (407);
       temp136.name = "Cyberdork Systems Model T-800";
       temp136.desc = "An upgraded Cyberdork Systems android, but this guy didn't come back to protect you this time, so kill it quick.";
       temp136.enemyType = EnemyType.normal;
       temp136.family = EnemyFamily.Mech;
       temp136.damageStat = Stats.aptitude;

       temp136.baseExpReward = 1.05;
       temp136.baseMulletsReward = .92;

       temp136.maxHPmult = 9.8;
       temp136.atkMult = 1f;
       temp136.defMult = 1.02;
       temp136.intMult = .9;
       temp136.sptMult = .82;
       temp136.agiMult = 1.32;
       temp136.perMult = 1.12;
       temp136.lukMult = 1f;
       temp136.aptMult = 1.15;
       temp136.mulMult = .9;

       temp136.dropTable.AddDrop(2104, 0.06, 1);
       temp136.dropTable.AddDrop(2103, 0.03, 1);
       temp136.dropTable.AddDrop(2524, 0.01, 1);

       temp136.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .6);
       temp136.AttachSpecialProperty(GlobalModTypes.resistPoison, ModType.percent, 1f);
       temp136.AttachSkill(new Skill(combat.GetSkillData(1112)), .3f);
       combat.enemyData.Add(temp136);

       //***********************************408
       EnemyData temp137 = new EnemyData (408);
       temp137.name = "Cyberdork Systems Model T-1000";
       temp137.desc = "It might not be liquid metal, but it'll turn your whole body into chunky liquid if you give it a chance.";
       temp137.enemyType = EnemyType.normal;
       temp137.family = EnemyFamily.Mech;
       temp137.damageStat = Stats.aptitude;

       temp137.baseExpReward = 1.05;
       temp137.baseMulletsReward = .92;

       temp137.maxHPmult = 10.2;
       temp137.atkMult = 1f;
       temp137.defMult = 1.08;
       temp137.intMult = .9;
       temp137.sptMult = .84;
       temp137.agiMult = 1.12;
       temp137.perMult = 1.15;
       temp137.lukMult = 1f;
       temp137.aptMult = 1.25;
       temp137.mulMult = .9;

       temp137.dropTable.AddDrop(2105, 0.06, 1);
       temp137.dropTable.AddDrop(2104, 0.03, 1);
       temp137.dropTable.AddDrop(2524, 0.01, 1);

       temp137.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .75);
       temp137.AttachSpecialProperty(GlobalModTypes.resistPoison, ModType.percent, 1f);
       temp137.AttachSkill(new Skill(combat.GetSkillData(1114)), .3f);
       combat.enemyData.Add(temp137);

       //**************************************409
       EnemyData temp138 = new EnemyData (409);
       temp138.name = "Exposed Cyborg";
       temp138.desc = "What is a cyborg with most of its encasing flesh torn off?  Gross.  It is gross.";
       temp138.enemyType = EnemyType.normal;
       temp138.family = EnemyFamily.Mech;
       temp138.damageStat = Stats.aptitude;

       temp138.baseExpReward = 1.05;
       temp138.baseMulletsReward = .925;

       temp138.maxHPmult = 9.1;
       temp138.atkMult = 1f;
       temp138.defMult = .92;
       temp138.intMult = .9;
       temp138.sptMult = .81;
       temp138.agiMult = 1.25;
       temp138.perMult = 1.1;
       temp138.lukMult = 1f;
       temp138.aptMult = 1.11;
       temp138.mulMult = .88;

       temp138.dropTable.AddDrop(2106, 0.06, 1);

       temp138.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .75);
       temp138.AttachSkill(new Skill(combat.GetSkillData(1116)), .3f);
       temp138.AttachSpecialProperty(GlobalModTypes.resistPoison, ModType.percent, 1f);
       combat.enemyData.Add(temp138);


		//MINIBOSSES
		//ID 500-511

		//******************************************500
		EnemyData temp139 = new EnemyData (500);
       // Minibosses 500 to 511 use EnemyType.miniboss and maxHPmult between 60 and 100. Every one
       // attaches resistAllStatus, between 0.1 and 0.95, and none adds a drop row.
       temp139.name = "Giant Spider";
       temp139.desc = "Watch out for this giant gross spider, it is far too big to squish!";
       temp139.enemyType = EnemyType.miniboss;
       temp139.family = EnemyFamily.Beast;
       temp139.damageStat = Stats.attack;

       temp139.baseExpReward = 4;
       temp139.baseMulletsReward = 5;

       temp139.maxHPmult = 60;
       temp139.atkMult = .97;
       temp139.defMult = .9;
       temp139.intMult = 1.03;
       temp139.sptMult = 1.12;
       temp139.agiMult = .9;
       temp139.perMult = 1.2;
       temp139.lukMult = 1.01;
       temp139.aptMult = 1.09;
       temp139.mulMult = .91;

       // aoe is set on 500, 502, 505 and 507, and buffer on 500 and 507.
       temp139.aoe = true;
       temp139.buffer = true;

       temp139.AttachSkill(new Skill(combat.GetSkillData(1007)), .6f);
       temp139.AttachSpecialProperty(GlobalModTypes.inflictSlow, ModType.percent, .1);
       temp139.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .1);
       combat.enemyData.Add(temp139);

       //*******************************501
       EnemyData temp140 = new EnemyData (501);
       temp140.name = "Ogurt";
       temp140.desc = "An ogre who likes yogurt, hence the name.  He is probably going to smush you to death and mix your guts into his yogurt.  Gross!";
       temp140.enemyType = EnemyType.miniboss;
       temp140.family = EnemyFamily.Humanoid;
       temp140.damageStat = Stats.attack;

       temp140.baseExpReward = 3;
       temp140.baseMulletsReward = 4;

       temp140.maxHPmult = 85;
       temp140.atkMult = 1.11;
       temp140.defMult = .98;
       temp140.intMult = .81;
       temp140.sptMult = .91;
       temp140.agiMult = .8;
       temp140.perMult = 1.04;
       temp140.lukMult = 1f;
       temp140.aptMult = 1f;
       temp140.mulMult = .78;

       temp140.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .15);
       temp140.AttachSpecialProperty(GlobalModTypes.inflictDazed, ModType.percent, .15);
       temp140.AttachSkill(new Skill(combat.GetSkillData(1008)), .6f);
       // Ogurt (501) is the only miniboss with a default status effect: berzerk with 12f and 0.5.
       temp140.AttachDefaultStatusEffect(StatusEffects.berzerk, 12f, .5);

       combat.enemyData.Add(temp140);

       //******************************502
       EnemyData temp141 = new EnemyData (502);
       temp141.name = "Your Ex-girlfriend";
       temp141.desc = "She looks pissed!  What did you do this time?";
       temp141.enemyType = EnemyType.miniboss;
       temp141.family = EnemyFamily.Demon;
       temp141.damageStat = Stats.attack;

       temp141.baseExpReward = 3;
       temp141.baseMulletsReward = 4;

       temp141.maxHPmult = 85;
       temp141.atkMult = 1f;
       temp141.defMult = 1.02;
       temp141.intMult = 1.04;
       temp141.sptMult = 1.03;
       temp141.agiMult = .95;
       temp141.perMult = 1.11;
       temp141.lukMult = 1.06;
       temp141.aptMult = .91;
       temp141.mulMult = .85;

       temp141.aoe = true;

       temp141.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .15);
       temp141.AttachSpecialProperty(GlobalModTypes.inflictBurn, ModType.percent, .15);
       temp141.AttachSkill(new Skill(combat.GetSkillData(1014)), .25f);
       combat.enemyData.Add(temp141);

       //*********************************503
       EnemyData temp142 = new EnemyData (503);
       temp142.name = "Smurf Demon";
       temp142.desc = "Some weird cross-breeding going on here";
       temp142.enemyType = EnemyType.miniboss;
       temp142.family = EnemyFamily.Demon;
       temp142.damageStat = Stats.attack;

       temp142.baseExpReward = 3;
       temp142.baseMulletsReward = 4;

       temp142.maxHPmult = 90;
       temp142.atkMult = .9;
       temp142.defMult = 1.21;
       temp142.intMult = .95;
       temp142.sptMult = 1.1;
       temp142.agiMult = .9;
       temp142.perMult = .95;
       temp142.lukMult = 1.02;
       temp142.aptMult = .93;
       temp142.mulMult = .85;

       temp142.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .2);
       temp142.AttachSkill(new Skill(combat.GetSkillData(1015)), .375f);
       combat.enemyData.Add(temp142);

       //************************************504
       EnemyData temp143 = new EnemyData (504);
       temp143.name = "Nurse Mummy";
       temp143.desc = "She says hold still, open up and say 'ahhhh'";
       temp143.enemyType = EnemyType.miniboss;
       temp143.family = EnemyFamily.Undead;
       temp143.damageStat = Stats.aptitude;

       temp143.baseExpReward = 3;
       temp143.baseMulletsReward = 4;

       temp143.maxHPmult = 75;
       temp143.atkMult = 1f;
       temp143.defMult = .98;
       temp143.intMult = 1.12;
       temp143.sptMult = 1.11;
       temp143.agiMult = .92;
       temp143.perMult = 1.12;
       temp143.lukMult = 1.01;
       temp143.aptMult = 1.05;
       temp143.mulMult = .92;

       temp143.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .2);
       // Id 504 uses damageStat aptitude, which elsewhere appears only on mech entries, and
       // inflicts sleep at 0.2.
       temp143.AttachSpecialProperty(GlobalModTypes.inflictSleep, ModType.percent, .2);
       temp143.AttachSkill(new Skill(combat.GetSkillData(1022)), .35f);
       combat.enemyData.Add(temp143);

       //*****************************************505
       EnemyData temp144 = new EnemyData (505);
       temp144.name = "Stoner Elemental";
       temp144.desc = "Sup dude?  This grass is going to rock your world... get it?";
       temp144.enemyType = EnemyType.miniboss;
       temp144.family = EnemyFamily.Elemental;
       temp144.damageStat = Stats.attack;

       temp144.baseExpReward = 3;
       temp144.baseMulletsReward = 4;

       temp144.maxHPmult = 95;
       temp144.atkMult = 1f;
       temp144.defMult = 1.33;
       temp144.intMult = .72;
       temp144.sptMult = 1.01;
       temp144.agiMult = .88;
       temp144.perMult = .89;
       temp144.lukMult = .87;
       temp144.aptMult = .95;
       temp144.mulMult = 1.02;

       temp144.aoe = true;

       temp144.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .25);
       // Id 505 inflicts stoned at 0.15 and uses skill data 1023 at 0.25f, which ties 502 for the
       // lowest skill argument among the minibosses.
       temp144.AttachSpecialProperty(GlobalModTypes.inflictStoned, ModType.percent, .15);
       temp144.AttachSkill(new Skill(combat.GetSkillData(1023)), .25f);
       combat.enemyData.Add(temp144);

       //*************************************506
       EnemyData temp145 = new EnemyData (506);
       temp145.name = "Sloppy Slurper";
       temp145.desc = "Give her the tongue!";
       temp145.enemyType = EnemyType.miniboss;
       temp145.family = EnemyFamily.Humanoid;
       temp145.damageStat = Stats.attack;

       temp145.baseExpReward = 3.5;
       temp145.baseMulletsReward = 3.5;

       temp145.maxHPmult = 80;
       temp145.atkMult = 1f;
       temp145.defMult = 1.03;
       temp145.intMult = .95;
       temp145.sptMult = 1.04;
       temp145.agiMult = .98;
       temp145.perMult = .98;
       temp145.lukMult = 1.02;
       temp145.aptMult = 1.05;
       temp145.mulMult = 1.1;

       temp145.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .3);
       temp145.AttachSpecialProperty(GlobalModTypes.inflictPoison, ModType.percent, .2);
       temp145.AttachSkill(new Skill(combat.GetSkillData(1024)), .3f);
       combat.enemyData.Add(temp145);

       //***********************************507
       EnemyData temp146 = new EnemyData (507);
       temp146.name = "Demonic Maw";
       temp146.desc = "It has a need, a need to eat heroes.";
       temp146.enemyType = EnemyType.miniboss;
       temp146.family = EnemyFamily.Demon;
       temp146.damageStat = Stats.attack;

       temp146.baseExpReward = 5;
       temp146.baseMulletsReward = 6;

       temp146.maxHPmult = 100;
       // Id 507 has the highest miniboss values: maxHPmult 100, perMult 1.9, atkMult and defMult
       // 1.5, baseExpReward 5 and baseMulletsReward 6.
       temp146.atkMult = 1.5;
       temp146.defMult = 1.5;
       temp146.intMult = 1.4;
       temp146.sptMult = 1.6;
       temp146.agiMult = 1.2;
       temp146.perMult = 1.9;
       temp146.lukMult = 1.5;
       temp146.aptMult = 1.4;
       temp146.mulMult = 1.4;

       temp146.aoe = true;
       temp146.buffer = true;

       temp146.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .5);
       temp146.AttachSkill(new Skill(combat.GetSkillData(1102)), .3f);
       combat.enemyData.Add(temp146);

       //**************************************508
       EnemyData temp147 = new EnemyData (508);
       temp147.name = "Sir Spew";
       temp147.desc = "This Barfy has been knighted, so be careful.";
       temp147.enemyType = EnemyType.miniboss;
       temp147.family = EnemyFamily.Beast;
       temp147.damageStat = Stats.attack;

       temp147.baseExpReward = 4;
       temp147.baseMulletsReward = 5;

       temp147.maxHPmult = 70;
       temp147.atkMult = 1.05;
       temp147.defMult = 1.01;
       temp147.intMult = .8;
       temp147.sptMult = 1.21;
       temp147.agiMult = .86;
       temp147.perMult = 1.01;
       temp147.lukMult = .96;
       temp147.aptMult = 1.06;
       temp147.mulMult = .82;

       temp147.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .1);
       // Ids 508 and 509 both use skill data 1 at 0.25f, the same as the Barfy entries 1-7.
       temp147.AttachSkill(new Skill(combat.GetSkillData(1)), .25f);
       combat.enemyData.Add(temp147);

       //******************************************509
       EnemyData temp148 = new EnemyData (509);
       temp148.name = "Giant Abyssal Slime";
       temp148.desc = "This slime has come back from the abyss, and didn't give it a very good review.";
       temp148.enemyType = EnemyType.miniboss;
       temp148.family = EnemyFamily.Slime;
       temp148.damageStat = Stats.attack;

       temp148.baseExpReward = 4.1;
       temp148.baseMulletsReward = 4.9;

       temp148.maxHPmult = 75;
       temp148.atkMult = 1.05;
       temp148.defMult = 1.05;
       temp148.intMult = .95;
       temp148.sptMult = 1.21;
       temp148.agiMult = .9;
       temp148.perMult = 1f;
       temp148.lukMult = .95;
       temp148.aptMult = 1.1;
       temp148.mulMult = .85;

       temp148.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .1);
       temp148.AttachSkill(new Skill(combat.GetSkillData(1)), .25f);
       combat.enemyData.Add(temp148);

       //********************************510
       EnemyData temp149 = new EnemyData (510);
       temp149.name = "ED-2099";
       temp149.desc = "It was made for urban pacification, but now it just wants to destroy Rubbish Clop... and you, of course.";
       temp149.enemyType = EnemyType.miniboss;
       temp149.family = EnemyFamily.Mech;
       temp149.damageStat = Stats.aptitude;

       temp149.baseExpReward = 4.4;
       temp149.baseMulletsReward = 3.5;

       temp149.maxHPmult = 95;
       temp149.atkMult = 1f;
       temp149.defMult = 1.19;
       temp149.intMult = .95;
       temp149.sptMult = .95;
       temp149.agiMult = .9;
       temp149.perMult = 1.1;
       temp149.lukMult = .92;
       temp149.aptMult = 1.11;
       temp149.mulMult = .91;

       // The mech minibosses 510 and 511 combine resistAllStatus 0.9 and 0.95 with resistPoison 1,
       // the highest status resistance among the minibosses.
       temp149.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .9);
       temp149.AttachSpecialProperty(GlobalModTypes.resistPoison, ModType.percent, 1f);
       temp149.AttachSkill(new Skill(combat.GetSkillData(1109)), .3f);
       combat.enemyData.Add(temp149);

       //*********************************511
       EnemyData temp150 = new EnemyData (511);
       temp150.name = "Heavy Smasher";
       temp150.desc = "Think 'The Hulk' is mech form and you're pretty close.  This thing can smash.";
       temp150.enemyType = EnemyType.miniboss;
       temp150.family = EnemyFamily.Mech;
       temp150.damageStat = Stats.aptitude;

       temp150.baseExpReward = 4.4;
       temp150.baseMulletsReward = 3.5;

       temp150.maxHPmult = 98;
       temp150.atkMult = 1f;
       temp150.defMult = 1.15;
       temp150.intMult = .9;
       temp150.sptMult = .94;
       temp150.agiMult = .88;
       temp150.perMult = 1.02;
       temp150.lukMult = .94;
       temp150.aptMult = 1.19;
       temp150.mulMult = .88;

       temp150.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .95);
       temp150.AttachSpecialProperty(GlobalModTypes.resistPoison, ModType.percent, 1f);
       temp150.AttachSkill(new Skill(combat.GetSkillData(1108)), .3f);
       combat.enemyData.Add(temp150);



		//INCOGNITA ELEMENTAL ADVENTURE TIME
		//ID 600-606

		//*************************************600
		EnemyData temp151 = new EnemyData (600);
       // Ids 600 to 606 are tagged EnemyFamily.Elemental, and 505 is too. Id 600 uses damageStat
       // spirit, which elsewhere only boss 1012 uses, and its 0.08 drop rate is the highest in the
       // file.
       temp151.name = "Fart Elemental";
       temp151.desc = "A sentient fart... now I've seen everything.  Don't inhale while it is near - you'll be dazed by the stench!";
       temp151.enemyType = EnemyType.normal;
       temp151.family = EnemyFamily.Elemental;
       temp151.damageStat = Stats.spirit;

       temp151.baseExpReward = 1.04;
       temp151.baseMulletsReward = .99;

       temp151.maxHPmult = 8f ;
       temp151.atkMult = .9;
       temp151.defMult = .96;
       temp151.intMult = 1f;
       temp151.sptMult = 1f;
       temp151.agiMult = 1.05;
       temp151.perMult = .91;
       temp151.lukMult = 1f;
       temp151.aptMult = .8;
       temp151.mulMult = .51;

       temp151.aoe = true;

       temp151.dropTable.AddDrop(2045, 0.08, 1);
       temp151.dropTable.AddDrop(2512, 0.01, 1);

       temp151.AttachSpecialProperty(GlobalModTypes.inflictDazed, ModType.percent, .1);
       temp151.AttachSpecialProperty(GlobalModTypes.resistSeal, ModType.percent, .5);
       temp151.AttachSkill(new Skill(combat.GetSkillData(1016)), .36f);
       combat.enemyData.Add(temp151);

       //***********************************601
       EnemyData temp152 = new EnemyData (601);
       // Golems 601 to 605 chain items from 2060 to 2064 with shared id 2516 at 0.002 up to 0.01,
       // and each attaches resistStoned 1. maxHPmult grows 11.8, 12, 12.1, 12.3, 12.5.
       temp152.name = "Stone Golem";
       temp152.desc = "Maybe it should be called an arm elemental? Look at those cannons!";
       temp152.enemyType = EnemyType.normal;
       temp152.family = EnemyFamily.Elemental;
       temp152.damageStat = Stats.attack;

       temp152.baseExpReward = 1.02;
       temp152.baseMulletsReward = .99;

       temp152.maxHPmult = 11.8;
       temp152.atkMult = .85;
       temp152.defMult = 1.25;
       temp152.intMult = .65;
       temp152.sptMult = .92;
       temp152.agiMult = .9;
       temp152.perMult = .9;
       temp152.lukMult = 1f;
       temp152.aptMult = .68;
       temp152.mulMult = .69;

       temp152.buffer = true;

       temp152.dropTable.AddDrop(2060, 0.06, 1);
       temp152.dropTable.AddDrop(2516, 0.002, 1);

       // Id 601 inflicts stoned at 0.1. Ids 603 and 604 also fully resist the status they inflict
       // (frozen and burn at 1).
       temp152.AttachSpecialProperty(GlobalModTypes.inflictStoned, ModType.percent, .1);
       temp152.AttachSpecialProperty(GlobalModTypes.resistStoned, ModType.percent, 1f);
       temp152.AttachSkill(new Skill(combat.GetSkillData(1062)), .33f);
       combat.enemyData.Add(temp152);

       //*************************************602
       EnemyData temp153 = new EnemyData (602);
       temp153.name = "Nature Golem";
       temp153.desc = "It is kinda hard to punch a guy who has a flower for a face";
       temp153.enemyType = EnemyType.normal;
       temp153.family = EnemyFamily.Elemental;
       temp153.damageStat = Stats.attack;

       temp153.baseExpReward = 1.03;
       temp153.baseMulletsReward = .99;

       temp153.maxHPmult = 12f;
       temp153.atkMult = .87;
       temp153.defMult = 1.29;
       temp153.intMult = .69;
       temp153.sptMult = .96;
       temp153.agiMult = .92;
       temp153.perMult = .91;
       temp153.lukMult = 1.01;
       temp153.aptMult = .69;
       temp153.mulMult = .69;

       // buffer is set on 601, 602, 603 and 605. Id 604 sets aoe instead.
       temp153.buffer = true;

       temp153.dropTable.AddDrop(2061, 0.06, 1);
       temp153.dropTable.AddDrop(2060, 0.03, 1);
       temp153.dropTable.AddDrop(2516, 0.004, 1);

       temp153.AttachSpecialProperty(GlobalModTypes.inflictSleep, ModType.percent, .12);
       temp153.AttachSpecialProperty(GlobalModTypes.resistStoned, ModType.percent, 1f);
       temp153.AttachSkill(new Skill(combat.GetSkillData(1063)), .33f);

       combat.enemyData.Add(temp153);

       //***************************************603
       EnemyData temp154 = new EnemyData (603);
       temp154.name = "Ice Golem";
       temp154.desc = "You ever try to punch a frozen boulder?  That is what this is.";
       temp154.enemyType = EnemyType.normal;
       temp154.family = EnemyFamily.Elemental;
       temp154.damageStat = Stats.attack;

       temp154.baseExpReward = 1.04;
       temp154.baseMulletsReward = .99;

       temp154.maxHPmult = 12.1;
       temp154.atkMult = .89;
       temp154.defMult = 1.32;
       temp154.intMult = .69;
       temp154.sptMult = .96;
       temp154.agiMult = .93;
       temp154.perMult = .91;
       temp154.lukMult = 1.01;
       temp154.aptMult = .69;
       temp154.mulMult = .69;

       temp154.buffer = true;

       temp154.dropTable.AddDrop(2062, 0.06, 1);
       temp154.dropTable.AddDrop(2061, 0.03, 1);
       temp154.dropTable.AddDrop(2516, 0.006, 1);

       temp154.AttachSpecialProperty(GlobalModTypes.inflictFrozen, ModType.percent, .13);
       temp154.AttachSpecialProperty(GlobalModTypes.resistStoned, ModType.percent, 1f);
       temp154.AttachSpecialProperty(GlobalModTypes.resistFrozen, ModType.percent, 1f);
       temp154.AttachSkill(new Skill(combat.GetSkillData(1064)), .38f);
       combat.enemyData.Add(temp154);

       //*******************************************604
       EnemyData temp155 = new EnemyData (604);
       temp155.name = "Lava Golem";
       temp155.desc = "How does this thing even see?  It can, somehow.";
       temp155.enemyType = EnemyType.normal;
       temp155.family = EnemyFamily.Elemental;
       temp155.damageStat = Stats.attack;

       temp155.baseExpReward = 1.05;
       temp155.baseMulletsReward = .99;

       temp155.maxHPmult = 12.3;
       temp155.atkMult = .9;
       temp155.defMult = 1.33;
       temp155.intMult = .69;
       temp155.sptMult = .96;
       temp155.agiMult = .94;
       temp155.perMult = .91;
       temp155.lukMult = 1.02;
       temp155.aptMult = .69;
       temp155.mulMult = .69;

       temp155.aoe = true;

       temp155.dropTable.AddDrop(2063, 0.06, 1);
       temp155.dropTable.AddDrop(2062, 0.03, 1);
       temp155.dropTable.AddDrop(2516, 0.008, 1);

       temp155.AttachSpecialProperty(GlobalModTypes.inflictBurn, ModType.percent, .13);
       temp155.AttachSpecialProperty(GlobalModTypes.resistStoned, ModType.percent, 1f);
       temp155.AttachSpecialProperty(GlobalModTypes.resistBurn, ModType.percent, 1f);
       temp155.AttachSkill(new Skill(combat.GetSkillData(1065)), .39f);
       combat.enemyData.Add(temp155);

       //**********************************************605
       EnemyData temp156 = new EnemyData (605);
       temp156.name = "Stupidity Golem";
       temp156.desc = "It is animated by the power of pure stupid.";
       temp156.enemyType = EnemyType.normal;
       temp156.family = EnemyFamily.Elemental;
       temp156.damageStat = Stats.attack;

       temp156.baseExpReward = 1.06;
       temp156.baseMulletsReward = .99;

       temp156.maxHPmult = 12.5;
       temp156.atkMult = .91;
       temp156.defMult = 1.38;
       temp156.intMult = .69;
       temp156.sptMult = .99;
       temp156.agiMult = .94;
       temp156.perMult = .92;
       temp156.lukMult = 1.02;
       temp156.aptMult = .69;
       temp156.mulMult = .69;

       temp156.buffer = true;

       temp156.dropTable.AddDrop(2064, 0.06, 1);
       temp156.dropTable.AddDrop(2063, 0.03, 1);
       temp156.dropTable.AddDrop(2516, 0.01, 1);

       temp156.AttachSpecialProperty(GlobalModTypes.resistStoned, ModType.percent, 1f);
       temp156.AttachSpecialProperty(GlobalModTypes.inflictStupidified, ModType.percent, .1);
       temp156.AttachSkill(new Skill(combat.GetSkillData(1066)), .41f);
       combat.enemyData.Add(temp156);

       //*********************************606
       EnemyData temp157 = new EnemyData (606);
       // Id 606 has no drop rows, inflictBleed 0.5 and resistAllStatus 0.75. It is also the
       // minionID of boss 1018, so GetEnemy(606) returns this entry.
       temp157.name = "Metal Golem";
       temp157.desc = "Imagine trying to eat with those arms... I mean, it has no mouth, so that is a problem also, but what do you do with a fork, seriously?";
       temp157.enemyType = EnemyType.normal;
       temp157.family = EnemyFamily.Elemental;
       temp157.damageStat = Stats.attack;

       temp157.baseExpReward = 1.02;
       temp157.baseMulletsReward = .99;

       temp157.maxHPmult = 11.9;
       temp157.atkMult = 1.11;
       temp157.defMult = 1.15;
       temp157.intMult = .7;
       temp157.sptMult = .98;
       temp157.agiMult = .87;
       temp157.perMult = .86;
       temp157.lukMult = 1f;
       temp157.aptMult = .72;
       temp157.mulMult = .78;

       temp157.AttachSpecialProperty(GlobalModTypes.inflictBleed, ModType.percent, .5);
       temp157.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .75);
       temp157.AttachSkill(new Skill(combat.GetSkillData(1117)), .33f);
       combat.enemyData.Add(temp157);



		//*************************DRAGON GRABBING ADVENTURE
		//ID 700-716

		//******************************700
		EnemyData temp158 = new EnemyData (700);
       // Dragon ids 700 to 704 chain items from 2046 to 2050 with shared id 2513 at 0.002 up to
       // 0.01. atkMult rises 1.2, 1.26, 1.29, 1.32, 1.35.
       temp158.name = "Draconian Swordsman";
       temp158.desc = "A dragon-like man (man-like dragon?) that is good with swords, I guess.";
       temp158.enemyType = EnemyType.normal;
       temp158.family = EnemyFamily.Dragon;
       temp158.damageStat = Stats.attack;

       temp158.baseExpReward = 1.01;
       temp158.baseMulletsReward = .99;

       temp158.maxHPmult = 9f;
       temp158.atkMult = 1.2;
       temp158.defMult = .8;
       temp158.intMult = .6;
       temp158.sptMult = .85;
       temp158.agiMult = .85;
       temp158.perMult = 1f;
       temp158.lukMult = .9;
       temp158.aptMult = .85;
       temp158.mulMult = .71;

       temp158.dropTable.AddDrop(2046, 0.06, 1);
       temp158.dropTable.AddDrop(2513, 0.002, 1);

       temp158.AttachSkill(new Skill(combat.GetSkillData(1017)), .4f);

       combat.enemyData.Add(temp158);

       //*******************************701
       EnemyData temp159 = new EnemyData (701);
       temp159.name = "Draconian Waterdancer";
       temp159.desc = "A dragon man thing that can control water really good like";
       temp159.enemyType = EnemyType.normal;
       temp159.family = EnemyFamily.Dragon;
       temp159.damageStat = Stats.attack;

       temp159.baseExpReward = 1.01;
       temp159.baseMulletsReward = .99;

       temp159.maxHPmult = 9.4;
       temp159.atkMult = 1.26;
       temp159.defMult = .82;
       temp159.intMult = .63;
       temp159.sptMult = .88;
       temp159.agiMult = .88;
       temp159.perMult = 1.01;
       temp159.lukMult = .91;
       temp159.aptMult = .87;
       temp159.mulMult = .72;

       temp159.aoe = true;
       temp159.buffer = true;

       temp159.dropTable.AddDrop(2047, 0.06, 1);
       temp159.dropTable.AddDrop(2046, 0.03, 1);
       temp159.dropTable.AddDrop(2513, 0.004, 1);

       // After 700, each draconian inflicts one status: blind 0.13 (701), burn 0.12 (702), bleed
       // 0.13 (703) and stupidified 0.11 (704).
       temp159.AttachSpecialProperty(GlobalModTypes.inflictBlind, ModType.percent, .13);
       temp159.AttachSkill(new Skill(combat.GetSkillData(1055)), .34f);

       combat.enemyData.Add(temp159);

       //********************************702
       EnemyData temp160 = new EnemyData (702);
       temp160.name = "Draconian Firerunner";
       temp160.desc = "This dragon man thing likes it hot!";
       temp160.enemyType = EnemyType.normal;
       temp160.family = EnemyFamily.Dragon;
       temp160.damageStat = Stats.attack;

       temp160.baseExpReward = 1.02;
       temp160.baseMulletsReward = .99;

       temp160.maxHPmult = 9.6;
       temp160.atkMult = 1.29;
       temp160.defMult = .85;
       temp160.intMult = .66;
       temp160.sptMult = .89;
       temp160.agiMult = .89;
       temp160.perMult = 1.04;
       temp160.lukMult = .93;
       temp160.aptMult = .87;
       temp160.mulMult = .75;

       temp160.aoe = true;

       temp160.dropTable.AddDrop(2048, 0.06, 1);
       temp160.dropTable.AddDrop(2047, 0.03, 1);
       temp160.dropTable.AddDrop(2513, 0.006, 1);

       temp160.AttachSpecialProperty(GlobalModTypes.inflictBurn, ModType.percent, .12);
       temp160.AttachSpecialProperty(GlobalModTypes.resistBurn, ModType.percent, .5);
       temp160.AttachSkill(new Skill(combat.GetSkillData(1058)), .34f);

       combat.enemyData.Add(temp160);

       //************************************703
       EnemyData temp161 = new EnemyData (703);
       temp161.name = "Draconian Berzerker";
       temp161.desc = "This dragon man thing is just crazy and sapzzes out all over the place";
       temp161.enemyType = EnemyType.normal;
       temp161.family = EnemyFamily.Dragon;
       temp161.damageStat = Stats.attack;

       temp161.baseExpReward = 1.03;
       temp161.baseMulletsReward = .99;

       temp161.maxHPmult = 9.8;
       temp161.atkMult = 1.32;
       temp161.defMult = .86;
       temp161.intMult = .68;
       temp161.sptMult = .91;
       temp161.agiMult = .9;
       temp161.perMult = 1.04;
       temp161.lukMult = .93;
       temp161.aptMult = .87;
       temp161.mulMult = .75;

       temp161.buffer = true;

       temp161.dropTable.AddDrop(2049, 0.06, 1);
       temp161.dropTable.AddDrop(2048, 0.03, 1);
       temp161.dropTable.AddDrop(2513, 0.008, 1);

       temp161.AttachSpecialProperty(GlobalModTypes.inflictBleed, ModType.percent, .13);
       temp161.AttachSkill(new Skill(combat.GetSkillData(1059)), .34f);

       combat.enemyData.Add(temp161);

       //***********************************704
       EnemyData temp162 = new EnemyData (704);
       temp162.name = "Draconian Stupidifier";
       temp162.desc = "This dragon man thing is infused with pure stupid and is not afraid to share. Dude could use to do some crunches, amiright?";
       temp162.enemyType = EnemyType.normal;
       temp162.family = EnemyFamily.Dragon;
       temp162.damageStat = Stats.attack;

       temp162.baseExpReward = 1.04;
       temp162.baseMulletsReward = .99;

       temp162.maxHPmult = 10f;
       temp162.atkMult = 1.35;
       temp162.defMult = .87;
       temp162.intMult = .68;
       temp162.sptMult = .92;
       temp162.agiMult = .91;
       temp162.perMult = 1.04;
       temp162.lukMult = .93;
       temp162.aptMult = .87;
       temp162.mulMult = .77;

       temp162.buffer = true;

       temp162.dropTable.AddDrop(2050, 0.06, 1);
       temp162.dropTable.AddDrop(2049, 0.03, 1);
       temp162.dropTable.AddDrop(2513, 0.01, 1);

       temp162.AttachSpecialProperty(GlobalModTypes.inflictStupidified, ModType.percent, .11);
       temp162.AttachSpecialProperty(GlobalModTypes.resistStupidified, ModType.percent, .5);
       temp162.AttachSkill(new Skill(combat.GetSkillData(1060)), .34f);

       combat.enemyData.Add(temp162);

       //**************************************705
       EnemyData temp163 = new EnemyData (705);
       // Lazy dragons 705 to 711 all attach resistAllStatus 0.33 and the default slow (15f, 0.5).
       // They chain items from 2065 to 2071 with 2517, whose rate reaches 0.01 at 709 and stays
       // there for 710 and 711.
       temp163.name = "Lazy Dragon";
       temp163.desc = "Maybe if you wail on it enough it will actually look like it cares.";
       temp163.enemyType = EnemyType.normal;
       temp163.family = EnemyFamily.Dragon;
       temp163.damageStat = Stats.attack;

       temp163.baseExpReward = 1.04;
       temp163.baseMulletsReward = .99;

       temp163.maxHPmult = 11.1;
       temp163.atkMult = 1f;
       temp163.defMult = .92;
       temp163.intMult = .95;
       temp163.sptMult = 1f;
       temp163.agiMult = .87;
       temp163.perMult = 1f;
       temp163.lukMult = .95;
       temp163.aptMult = .97;
       temp163.mulMult = .95;

       // Among 705-711, buffer is set on 705, 708, 709, 710 and 711, and aoe on 708, 710 and 711.
       temp163.buffer = true;

       temp163.dropTable.AddDrop(2065, 0.06, 1);
       temp163.dropTable.AddDrop(2517, 0.002, 1);

       temp163.AttachSkill(new Skill(combat.GetSkillData(1067)), .5f);
       temp163.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .33);
       temp163.AttachDefaultStatusEffect(StatusEffects.slow, 15f, .5);

       combat.enemyData.Add(temp163);

       //*************************************706
       EnemyData temp164 = new EnemyData (706);
       temp164.name = "Lazy Fairy Dragon";
       temp164.desc = "It is sooo excited to see you it could just burst.";
       temp164.enemyType = EnemyType.normal;
       temp164.family = EnemyFamily.Dragon;
       temp164.damageStat = Stats.attack;

       temp164.baseExpReward = 1f;
       temp164.baseMulletsReward = 1.02;

       temp164.maxHPmult = 11.2;
       temp164.atkMult = 1.01;
       temp164.defMult = .93;
       temp164.intMult = .95;
       temp164.sptMult = 1f;
       temp164.agiMult = .88;
       temp164.perMult = 1f;
       temp164.lukMult = .95;
       temp164.aptMult = .97;
       temp164.mulMult = .97;

       temp164.dropTable.AddDrop(2066, 0.06, 1);
       temp164.dropTable.AddDrop(2065, 0.03, 1);
       temp164.dropTable.AddDrop(2517, 0.004, 1);

       // Id 706 inflicts seal at 0.15. Ids 708, 709 and 711 inflict slow, stoned and stupidified
       // at 0.15.
       temp164.AttachSpecialProperty(GlobalModTypes.inflictSeal, ModType.percent, .15);
       temp164.AttachSkill(new Skill(combat.GetSkillData(1068)), .4f);
       temp164.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .33);
       temp164.AttachDefaultStatusEffect(StatusEffects.slow, 15f, .5);
       combat.enemyData.Add(temp164);

       //***************************************707
       EnemyData temp165 = new EnemyData (707);
       temp165.name = "Lazy Tatooed Dragon";
       temp165.desc = "It probably just laid there while some random tatoo artist went to work";
       temp165.enemyType = EnemyType.normal;
       temp165.family = EnemyFamily.Dragon;
       temp165.damageStat = Stats.attack;

       temp165.baseExpReward = 1f;
       temp165.baseMulletsReward = 1.03;

       temp165.maxHPmult = 11.4;
       temp165.atkMult = 1.02;
       temp165.defMult = .95;
       temp165.intMult = .95;
       temp165.sptMult = 1.02;
       temp165.agiMult = .89;
       temp165.perMult = 1f;
       temp165.lukMult = .95;
       temp165.aptMult = .97;
       temp165.mulMult = .97;

       temp165.dropTable.AddDrop(2067, 0.06, 1);
       temp165.dropTable.AddDrop(2066, 0.03, 1);
       temp165.dropTable.AddDrop(2517, 0.006, 1);

       temp165.AttachSkill(new Skill(combat.GetSkillData(1068)), .42f);
       temp165.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .33);
       temp165.AttachDefaultStatusEffect(StatusEffects.slow, 15f, .5);
       combat.enemyData.Add(temp165);

       //****************************************708
       EnemyData temp166 = new EnemyData (708);
       temp166.name = "Lazy Mullet Dragon";
       temp166.desc = "It is so bummed because its mullet is not blonde and luxurious";
       temp166.enemyType = EnemyType.normal;
       temp166.family = EnemyFamily.Dragon;
       temp166.damageStat = Stats.attack;

       temp166.baseExpReward = 1f;
       temp166.baseMulletsReward = 1.03;

       temp166.maxHPmult = 11.6;
       temp166.atkMult = 1.03;
       temp166.defMult = .96;
       temp166.intMult = .95;
       temp166.sptMult = 1.03;
       temp166.agiMult = .89;
       temp166.perMult = 1f;
       temp166.lukMult = .95;
       temp166.aptMult = .97;
       temp166.mulMult = 1.1;

       temp166.aoe = true;
       temp166.buffer = true;

       temp166.dropTable.AddDrop(2068, 0.06, 1);
       temp166.dropTable.AddDrop(2067, 0.03, 1);
       temp166.dropTable.AddDrop(2517, 0.008, 1);

       temp166.AttachSpecialProperty(GlobalModTypes.inflictSlow, ModType.percent, .15);
       temp166.AttachSkill(new Skill(combat.GetSkillData(1069)), .42f);
       temp166.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .33);
       temp166.AttachDefaultStatusEffect(StatusEffects.slow, 15f, .5);
       combat.enemyData.Add(temp166);

       //*******************************************709
       EnemyData temp167 = new EnemyData (709);
       temp167.name = "Lazy Stone Dragon";
       temp167.desc = "You can't bother this thing, it is like a rock";
       temp167.enemyType = EnemyType.normal;
       temp167.family = EnemyFamily.Dragon;
       temp167.damageStat = Stats.attack;

       temp167.baseExpReward = 1f;
       temp167.baseMulletsReward = 1.04;

       temp167.maxHPmult = 11.8;
       temp167.atkMult = 1.01;
       temp167.defMult = 1.2;
       temp167.intMult = .95;
       temp167.sptMult = 1.13;
       temp167.agiMult = .83;
       temp167.perMult = 1f;
       temp167.lukMult = .95;
       temp167.aptMult = .97;
       temp167.mulMult = 1.1;

       temp167.buffer = true;

       temp167.dropTable.AddDrop(2069, 0.06, 1);
       temp167.dropTable.AddDrop(2068, 0.03, 1);
       temp167.dropTable.AddDrop(2517, 0.01, 1);

       temp167.AttachSpecialProperty(GlobalModTypes.inflictStoned, ModType.percent, .15);
       temp167.AttachSkill(new Skill(combat.GetSkillData(1067)), .5f);
       temp167.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .33);
       temp167.AttachDefaultStatusEffect(StatusEffects.slow, 15f, .5);
       combat.enemyData.Add(temp167);

       //************************************710
       EnemyData temp168 = new EnemyData (710);
       temp168.name = "Lazy Dragon Mage";
       temp168.desc = "It will blow you to smithereens... if it can be bothered to";
       temp168.enemyType = EnemyType.normal;
       temp168.family = EnemyFamily.Dragon;
       temp168.damageStat = Stats.intelligence;

       temp168.baseExpReward = 1f;
       temp168.baseMulletsReward = 1.05;

       temp168.maxHPmult = 11f;
       temp168.atkMult = 1.01;
       temp168.defMult = .95;
       temp168.intMult = 1.05;
       temp168.sptMult = 1.13;
       temp168.agiMult = .83;
       temp168.perMult = 1f;
       temp168.lukMult = .95;
       temp168.aptMult = .97;
       temp168.mulMult = 1.1;

       temp168.aoe = true;
       temp168.buffer = true;

       temp168.dropTable.AddDrop(2070, 0.06, 1);
       temp168.dropTable.AddDrop(2069, 0.03, 1);
       temp168.dropTable.AddDrop(2517, 0.01, 1);

       temp168.AttachSkill(new Skill(combat.GetSkillData(1070)), .4f);
       temp168.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .33);
       temp168.AttachDefaultStatusEffect(StatusEffects.slow, 15f, .5);
       combat.enemyData.Add(temp168);

       //**************************************711
       EnemyData temp169 = new EnemyData (711);
       temp169.name = "Lazy Infused Dragon";
       temp169.desc = "Pure stpuid and infinite lazy in a single being...";
       temp169.enemyType = EnemyType.normal;
       temp169.family = EnemyFamily.Dragon;
       temp169.damageStat = Stats.attack;

       temp169.baseExpReward = 1f;
       temp169.baseMulletsReward = 1.06;

       temp169.maxHPmult = 12f;
       temp169.atkMult = 1.03;
       temp169.defMult = .95;
       temp169.intMult = 1.05;
       temp169.sptMult = 1.13;
       temp169.agiMult = .83;
       temp169.perMult = 1f;
       temp169.lukMult = .95;
       temp169.aptMult = .97;
       temp169.mulMult = 1.1;

       temp169.aoe = true;
       temp169.buffer = true;

       temp169.dropTable.AddDrop(2071, 0.06, 1);
       temp169.dropTable.AddDrop(2070, 0.03, 1);
       temp169.dropTable.AddDrop(2517, 0.01, 1);

       temp169.AttachSpecialProperty(GlobalModTypes.inflictStupidified, ModType.percent, .15);
       temp169.AttachSkill(new Skill(combat.GetSkillData(1071)), .38f);
       temp169.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .33);
       temp169.AttachDefaultStatusEffect(StatusEffects.slow, 15f, .5);
       combat.enemyData.Add(temp169);

       //***************************************712
       EnemyData temp170 = new EnemyData (712);
       // Ids 712 to 716 chain items from 2089 to 2093 with 2521 at 0.002 up to 0.01, and all use
       // resistAllStatus 0.4. atkMult rises 1.25, 1.29, 1.31, 1.35, 1.39.
       temp170.name = "Green Dragon";
       temp170.desc = "It is green in color and also feeling sick and also not very experienced.";
       temp170.enemyType = EnemyType.normal;
       temp170.family = EnemyFamily.Dragon;
       temp170.damageStat = Stats.attack;

       temp170.baseExpReward = 1.01;
       temp170.baseMulletsReward = 1.06;

       temp170.maxHPmult = 12f;
       temp170.atkMult = 1.25;
       temp170.defMult = .82;
       temp170.intMult = 1.05;
       temp170.sptMult = 1.09;
       temp170.agiMult = 1f;
       temp170.perMult = 1f;
       temp170.lukMult = 1f;
       temp170.aptMult = 1f;
       temp170.mulMult = 1.11;

       temp170.aoe = true;

       temp170.dropTable.AddDrop(2089, 0.06, 1);
       temp170.dropTable.AddDrop(2521, 0.002, 1);

       // Skill data 1047 is shared with Hot Minoturd (42).
       temp170.AttachSkill(new Skill(combat.GetSkillData(1047)), .36f);
       temp170.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .4);
       combat.enemyData.Add(temp170);

       //******************************************713
       EnemyData temp171 = new EnemyData (713);
       temp171.name = "Bluish Purple Dragon";
       temp171.desc = "It is turning purple because it is so cold!";
       temp171.enemyType = EnemyType.normal;
       temp171.family = EnemyFamily.Dragon;
       temp171.damageStat = Stats.attack;

       temp171.baseExpReward = 1.02;
       temp171.baseMulletsReward = 1.06;

       temp171.maxHPmult = 12.2;
       temp171.atkMult = 1.29;
       temp171.defMult = .83;
       temp171.intMult = 1.05;
       temp171.sptMult = 1.11;
       temp171.agiMult = 1.02;
       temp171.perMult = 1f;
       temp171.lukMult = 1f;
       temp171.aptMult = 1.01;
       temp171.mulMult = 1.12;

       temp171.aoe = true;
       temp171.buffer = true;

       temp171.dropTable.AddDrop(2090, 0.06, 1);
       temp171.dropTable.AddDrop(2089, 0.03, 1);
       temp171.dropTable.AddDrop(2521, 0.004, 1);

       temp171.AttachSkill(new Skill(combat.GetSkillData(1093)), .36f);
       temp171.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .4);
       combat.enemyData.Add(temp171);

       //*********************************************714
       EnemyData temp172 = new EnemyData (714);
       temp172.name = "Light Dragon";
       temp172.desc = "It never needs light bulbs!";
       temp172.enemyType = EnemyType.normal;
       temp172.family = EnemyFamily.Dragon;
       temp172.damageStat = Stats.attack;

       temp172.baseExpReward = 1.03;
       temp172.baseMulletsReward = 1.07;

       temp172.maxHPmult = 12.5;
       temp172.atkMult = 1.31;
       temp172.defMult = .85;
       temp172.intMult = 1.05;
       temp172.sptMult = 1.15;
       temp172.agiMult = 1.04;
       temp172.perMult = 1f;
       temp172.lukMult = 1f;
       temp172.aptMult = 1.01;
       temp172.mulMult = 1.19;

       temp172.aoe = true;
       temp172.buffer = true;

       temp172.dropTable.AddDrop(2091, 0.06, 1);
       temp172.dropTable.AddDrop(2090, 0.03, 1);
       temp172.dropTable.AddDrop(2521, 0.006, 1);

       temp172.AttachSpecialProperty(GlobalModTypes.inflictDazed, ModType.percent, .15);
       temp172.AttachSkill(new Skill(combat.GetSkillData(1094)), .37f);
       temp172.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .4);
       combat.enemyData.Add(temp172);

       //*******************************************715
       EnemyData temp173 = new EnemyData (715);
       temp173.name = "Red Dragon";
       temp173.desc = "It doesn't skip leg day.";
       temp173.enemyType = EnemyType.normal;
       temp173.family = EnemyFamily.Dragon;
       temp173.damageStat = Stats.attack;

       temp173.baseExpReward = 1.04;
       temp173.baseMulletsReward = 1.07;

       temp173.maxHPmult = 12.7;
       temp173.atkMult = 1.35;
       temp173.defMult = .83;
       temp173.intMult = 1.05;
       temp173.sptMult = 1.15;
       temp173.agiMult = 1.05;
       temp173.perMult = 1f;
       temp173.lukMult = 1f;
       temp173.aptMult = 1.01;
       temp173.mulMult = 1.19;

       temp173.aoe = true;

       temp173.dropTable.AddDrop(2092, 0.06, 1);
       temp173.dropTable.AddDrop(2091, 0.03, 1);
       temp173.dropTable.AddDrop(2521, 0.008, 1);

       temp173.AttachSpecialProperty(GlobalModTypes.inflictBurn, ModType.percent, .15);
       temp173.AttachSkill(new Skill(combat.GetSkillData(1095)), .35f);
       temp173.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .4);
       combat.enemyData.Add(temp173);

       //*******************************************716
       EnemyData temp174 = new EnemyData (716);
       temp174.name = "Infused Dragon";
       temp174.desc = "A dragon infused with pure stupidity";
       temp174.enemyType = EnemyType.normal;
       temp174.family = EnemyFamily.Dragon;
       temp174.damageStat = Stats.attack;

       temp174.baseExpReward = 1.05;
       temp174.baseMulletsReward = 1.08;

       temp174.maxHPmult = 12.9;
       temp174.atkMult = 1.39;
       temp174.defMult = .84;
       temp174.intMult = 1.07;
       temp174.sptMult = 1.15;
       temp174.agiMult = 1.07;
       temp174.perMult = 1f;
       temp174.lukMult = 1f;
       temp174.aptMult = 1.01;
       temp174.mulMult = 1.24;

       temp174.aoe = true;
       temp174.buffer = true;

       temp174.dropTable.AddDrop(2093, 0.06, 1);
       temp174.dropTable.AddDrop(2092, 0.03, 1);
       temp174.dropTable.AddDrop(2521, 0.01, 1);

       temp174.AttachSpecialProperty(GlobalModTypes.inflictStupidified, ModType.percent, .15);
       temp174.AttachSkill(new Skill(combat.GetSkillData(1096)), .38f);
       temp174.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .4);
       combat.enemyData.Add(temp174);



		//NO MANS LAND, FULL OF WEIRD GHOST STUFF
		//ID 800-803

		//**********************************************800
		EnemyData temp175 = new EnemyData (800);
       // Ids 800 to 803 are the only EnemyFamily.Mystical entries. They chain items from 2056 to
       // 2059 with 2515 at 0.002, 0.004, 0.006, 0.008, and none of them attaches a resist
       // property.
       temp175.name = "Angsty Angel";
       temp175.desc = "It needs a chiropractor, that's for sure";
       temp175.enemyType = EnemyType.normal;
       temp175.family = EnemyFamily.Mystical;
       temp175.damageStat = Stats.attack;

       temp175.baseExpReward = 1f;
       temp175.baseMulletsReward = 1f;

       temp175.maxHPmult = 9f;
       temp175.atkMult = 1f;
       temp175.defMult = 1.04;
       temp175.intMult = .98;
       temp175.sptMult = .96;
       temp175.agiMult = .94;
       temp175.perMult = .79;
       temp175.lukMult = .94;
       temp175.aptMult = 1f;
       temp175.mulMult = 1.01;

       temp175.aoe = true;

       temp175.dropTable.AddDrop(2056, 0.06, 1);
       temp175.dropTable.AddDrop(2515, 0.002, 1);

       temp175.AttachSkill(new Skill(combat.GetSkillData(1021)), .33f);
       combat.enemyData.Add(temp175);

       //**********************************************801
       EnemyData temp176 = new EnemyData (801);
       temp176.name = "Wretched Waterspirit";
       temp176.desc = "Someone stepped on a crack and broke this thing's back... but it is doing ok, all things considered.";
       temp176.enemyType = EnemyType.normal;
       temp176.family = EnemyFamily.Mystical;
       temp176.damageStat = Stats.attack;

       temp176.baseExpReward = 1f;
       temp176.baseMulletsReward = 1f;

       temp176.maxHPmult = 9.2;
       temp176.atkMult = 1.01;
       temp176.defMult = 1.05;
       temp176.intMult = .98;
       temp176.sptMult = .96;
       temp176.agiMult = .96;
       temp176.perMult = .79;
       temp176.lukMult = .94;
       temp176.aptMult = 1f;
       temp176.mulMult = 1.05;

       temp176.dropTable.AddDrop(2057, 0.06, 1);
       temp176.dropTable.AddDrop(2056, 0.03, 1);
       temp176.dropTable.AddDrop(2515, 0.004, 1);

       temp176.AttachSpecialProperty(GlobalModTypes.inflictSleep, ModType.percent, .15);
       // Skill data 1055 is shared with Draconian Waterdancer (701).
       temp176.AttachSkill(new Skill(combat.GetSkillData(1055)), .33f);
       combat.enemyData.Add(temp176);

       //************************************802
       EnemyData temp177 = new EnemyData (802);
       temp177.name = "Awful Acidspirit";
       temp177.desc = "It is surrounded by floating blobs of acid... no idea why it isn't more popular.";
       temp177.enemyType = EnemyType.normal;
       temp177.family = EnemyFamily.Mystical;
       temp177.damageStat = Stats.attack;

       temp177.baseExpReward = 1f;
       temp177.baseMulletsReward = 1f;

       temp177.maxHPmult = 9.4;
       temp177.atkMult = 1.03;
       temp177.defMult = 1.07;
       temp177.intMult = .98;
       temp177.sptMult = .98;
       temp177.agiMult = .96;
       temp177.perMult = .79;
       temp177.lukMult = .95;
       temp177.aptMult = 1f;
       temp177.mulMult = 1.07;

       temp177.aoe = true;

       temp177.dropTable.AddDrop(2058, 0.06, 1);
       temp177.dropTable.AddDrop(2057, 0.03, 1);
       temp177.dropTable.AddDrop(2515, 0.006, 1);

       temp177.AttachSpecialProperty(GlobalModTypes.inflictBlind, ModType.percent, .15);
       temp177.AttachSkill(new Skill(combat.GetSkillData(1061)), .33f);
       combat.enemyData.Add(temp177);

       //**********************************************803
       EnemyData temp178 = new EnemyData (803);
       temp178.name = "Stupid Stupidspirit";
       temp178.desc = "Stupid stupid stupid stupid stupid";
       temp178.enemyType = EnemyType.normal;
       temp178.family = EnemyFamily.Mystical;
       temp178.damageStat = Stats.attack;

       temp178.baseExpReward = 1f;
       temp178.baseMulletsReward = 1f;

       temp178.maxHPmult = 9.6;
       temp178.atkMult = 1.05;
       temp178.defMult = 1.08;
       temp178.intMult = .98;
       temp178.sptMult = 1.02;
       temp178.agiMult = .99;
       temp178.perMult = .79;
       temp178.lukMult = .95;
       temp178.aptMult = 1f;
       temp178.mulMult = 1.09;

       temp178.aoe = true;
       temp178.buffer = true;

       temp178.dropTable.AddDrop(2059, 0.06, 1);
       temp178.dropTable.AddDrop(2058, 0.03, 1);
       temp178.dropTable.AddDrop(2515, 0.008, 1);

       temp178.AttachSpecialProperty(GlobalModTypes.inflictStupidified, ModType.percent, .14);
       temp178.AttachSkill(new Skill(combat.GetSkillData(1049)), .35f);

       combat.enemyData.Add(temp178);


        //FOLLOWING GUIDE BOOK BOSSES

        //PRIDE PRISONER BOSS ENEMIES ID 1000-1018

        //*******************************************1000
        EnemyData temp179 = new EnemyData (1000);
       // Each even id from 1000 to 1018 is a boss whose minionID names the odd id defined right
       // after it. That minion is an EnemyType.normal entry with maxHPmult 42. The exception is
       // 1018, whose minionID 606 names Metal Golem.
       temp179.name = "King Barfy";
       temp179.desc = "The King of all that is Barfy!  Watch out for the super puke attack!";
       temp179.enemyType = EnemyType.boss;
       temp179.family = EnemyFamily.Barfy;
       temp179.damageStat = Stats.attack;

       temp179.baseExpReward = 8;
       temp179.baseMulletsReward = 12;

       temp179.maxHPmult = 105;
       temp179.atkMult = 1.15;
       temp179.defMult = 1.07;
       temp179.intMult = .99;
       temp179.sptMult = 1.02;
       temp179.agiMult = 1f;
       temp179.perMult = .98;
       temp179.lukMult = 1.02;
       temp179.aptMult = 1.01;
       temp179.mulMult = .88;

       // Bosses 1008, 1010, 1012 and 1014 leave aoe unset. Every other boss sets it.
       temp179.aoe = true;

       // minionID is stored as a plain int. A GetEnemy lookup with this value finds Minion Barfy
       // only after that entry has been appended, which happens a few steps later in
       // BuildEnemyDatabase.
       temp179.minionID = 1001;

       temp179.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .15);
       // Skill data 1000 is shared by King Barfy and Eldritch Earth Slime (1016), at 0.33f and
       // 0.35f.
       temp179.AttachSkill(new Skill(combat.GetSkillData(1000)), .33f);
       combat.enemyData.Add(temp179);

       //***********************************************1001
       EnemyData temp180 = new EnemyData (1001);
       temp180.name = "Minion Barfy";
       temp180.desc = "A lesser Barfy the King keeps around to do chores and wipe his butt.";
       temp180.enemyType = EnemyType.normal;
       temp180.family = EnemyFamily.Barfy;
       temp180.damageStat = Stats.attack;

       temp180.baseExpReward = 3;
       temp180.baseMulletsReward = 4;

       // Minion rewards sit between 2 and 4, against 8 to 9.1 experience for their bosses, and
       // each minion uses enemyType normal.
       temp180.maxHPmult = 42;
       temp180.atkMult = 1.1;
       temp180.defMult = 1.07;
       temp180.intMult = 1.1;
       temp180.sptMult = 1.02;
       temp180.agiMult = 1f;
       temp180.perMult = .98;
       temp180.lukMult = 1.02;
       temp180.aptMult = 1.21;
       temp180.mulMult = .88;

       temp180.AttachSkill(new Skill(combat.GetSkillData(1)), .33f);
       combat.enemyData.Add(temp180);

       //***********************************1002
       EnemyData temp181 = new EnemyData (1002);
       temp181.name = "Ketchup Dragon";
       // Each of these whelps copies its boss's ten stat values exactly: 1002/1003, 1004/1005,
       // 1006/1007, 1014/1015 and 1016/1017. Only maxHPmult (42), rewards and skill differ.
       temp181.desc = "The least fearsome of all the condiment dragons!";
       temp181.enemyType = EnemyType.boss;
       temp181.family = EnemyFamily.Dragon;
       temp181.damageStat = Stats.attack;

       temp181.baseExpReward = 8.5;
       temp181.baseMulletsReward = 12.5;

       temp181.maxHPmult = 110;
       temp181.atkMult = 1.05;
       temp181.defMult = 1.1;
       temp181.intMult = 1.1;
       temp181.sptMult = .96;
       temp181.agiMult = .9;
       temp181.perMult = 1.05;
       temp181.lukMult = .97;
       temp181.aptMult = .95;
       temp181.mulMult = 1f;

       temp181.aoe = true;

       temp181.minionID = 1003;

       temp181.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .2);
       temp181.AttachSkill(new Skill(combat.GetSkillData(1025)), .33f);
       combat.enemyData.Add(temp181);

       //*************************************1003

       EnemyData temp182 = new EnemyData (1003);
       temp182.name = "Ketchup Whelp";
       temp182.desc = "The least fearsome condiment dragon baby!";
       temp182.enemyType = EnemyType.normal;
       temp182.family = EnemyFamily.Dragon;
       temp182.damageStat = Stats.attack;

       temp182.baseExpReward = 2;
       temp182.baseMulletsReward = 2;

       temp182.maxHPmult = 42;
       temp182.atkMult = 1.05;
       temp182.defMult = 1.1;
       temp182.intMult = 1.1;
       temp182.sptMult = .96;
       temp182.agiMult = .9;
       temp182.perMult = 1.05;
       temp182.lukMult = .97;
       temp182.aptMult = .95;
       temp182.mulMult = 1f;

       // The whelp skill ids 1026, 1028 and 1030 each follow their boss's ids 1025, 1027 and 1029.
       temp182.AttachSkill(new Skill(combat.GetSkillData(1026)), .35f);
       combat.enemyData.Add(temp182);

        //*************************************1004
       EnemyData temp183 = new EnemyData (1004);
       temp183.name = "Relish Dragon";
       temp183.desc = "A slightly more fearsome condiment dragon!";
       temp183.enemyType = EnemyType.boss;
       temp183.family = EnemyFamily.Dragon;
       temp183.damageStat = Stats.attack;

       temp183.baseExpReward = 8.6;
       temp183.baseMulletsReward = 12.6;

       temp183.maxHPmult = 112;
       temp183.atkMult = 1.02;
       temp183.defMult = 1.08;
       temp183.intMult = 1.1;
       temp183.sptMult = .98;
       temp183.agiMult = .91;
       temp183.perMult = 1.02;
       temp183.lukMult = .98;
       temp183.aptMult = .96;
       temp183.mulMult = 1.01;

       temp183.aoe = true;

       temp183.minionID = 1005;

       temp183.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .25);
       temp183.AttachSkill(new Skill(combat.GetSkillData(1027)), .33f);
       combat.enemyData.Add(temp183);

       //*************************************1005
       EnemyData temp184 = new EnemyData (1005);
       temp184.name = "Relish Whelp";
       temp184.desc = "A slightly more fearsome condiment dragon baby!";
       temp184.enemyType = EnemyType.normal;
       temp184.family = EnemyFamily.Dragon;
       temp184.damageStat = Stats.attack;

       temp184.baseExpReward = 2.02;
       temp184.baseMulletsReward = 2.02;

       temp184.maxHPmult = 42;
       temp184.atkMult = 1.02;
       temp184.defMult = 1.08;
       temp184.intMult = 1.1;
       temp184.sptMult = .98;
       temp184.agiMult = .91;
       temp184.perMult = 1.02;
       temp184.lukMult = .98;
       temp184.aptMult = .96;
       temp184.mulMult = 1.01;

       temp184.AttachSkill(new Skill(combat.GetSkillData(1028)), .4f);
       combat.enemyData.Add(temp184);

       //*********************************1006
       EnemyData temp185 = new EnemyData (1006);
       temp185.name = "Enforcer Bot";
       temp185.desc = "The Scientomologists are sending out enforcers for you!  No one knows how bots like this still function.";
       temp185.enemyType = EnemyType.boss;
       temp185.family = EnemyFamily.Mech;
       temp185.damageStat = Stats.aptitude;

       temp185.baseExpReward = 8.7;
       temp185.baseMulletsReward = 12.7;

       temp185.maxHPmult = 115;
       temp185.atkMult = 1f;
       temp185.defMult = 1.1;
       temp185.intMult = 1.02;
       temp185.sptMult = .95;
       temp185.agiMult = .92;
       temp185.perMult = 1.06;
       temp185.lukMult = .98;
       temp185.aptMult = 1.08;
       temp185.mulMult = .88;

       temp185.aoe = true;

       temp185.minionID = 1007;

       // Enforcer Bot combines resistAllStatus 0.8 with resistPoison 1, like the mech field
       // enemies. Its minion 1007 has no properties.
       temp185.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .8);
       temp185.AttachSpecialProperty(GlobalModTypes.resistPoison, ModType.percent, 1f);
       temp185.AttachSkill(new Skill(combat.GetSkillData(1029)), .35f);
       combat.enemyData.Add(temp185);

       //**********************************1007
       EnemyData temp186 = new EnemyData (1007);
       temp186.name = "Enforcer Drone";
       temp186.desc = "A mindless drone out to kill you dead.";
       temp186.enemyType = EnemyType.normal;
       temp186.family = EnemyFamily.Mech;
       temp186.damageStat = Stats.aptitude;

       temp186.baseExpReward = 2.02;
       temp186.baseMulletsReward = 2.02;

       temp186.maxHPmult = 42;
       temp186.atkMult = 1f;
       temp186.defMult = 1.1;
       temp186.intMult = 1.02;
       temp186.sptMult = .95;
       temp186.agiMult = .92;
       temp186.perMult = 1.06;
       temp186.lukMult = .98;
       temp186.aptMult = 1.08;
       temp186.mulMult = .88;

       temp186.AttachSkill(new Skill(combat.GetSkillData(1030)), .33f);
       combat.enemyData.Add(temp186);

       //************************************1008
       EnemyData temp187 = new EnemyData (1008);
       temp187.name = "Nightmare Spider";
       temp187.desc = "You thought the earlier spider was big?";
       temp187.enemyType = EnemyType.boss;
       temp187.family = EnemyFamily.Beast;
       temp187.damageStat = Stats.attack;

       temp187.baseExpReward = 8.8;
       temp187.baseMulletsReward = 12.8;

       temp187.maxHPmult = 105;
       temp187.atkMult = 1.01;
       temp187.defMult = 1.1;
       temp187.intMult = .9;
       temp187.sptMult = .91;
       temp187.agiMult = .88;
       temp187.perMult = 1.07;
       temp187.lukMult = .98;
       temp187.aptMult = 1f;
       temp187.mulMult = .91;

       temp187.minionID = 1009;

       temp187.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .3);
       temp187.AttachSpecialProperty(GlobalModTypes.inflictFear, ModType.percent, .1);
       temp187.AttachSkill(new Skill(combat.GetSkillData(1031)), .3f);
       combat.enemyData.Add(temp187);

       //**********************************1009
       EnemyData temp188 = new EnemyData (1009);
       temp188.name = "Butt Muncher";
       temp188.desc = "This thing will chomp your butt clean off, better guard that turd cutter!";
       temp188.enemyType = EnemyType.normal;
       temp188.family = EnemyFamily.Beast;
       temp188.damageStat = Stats.attack;

       temp188.baseExpReward = 2.02;
       temp188.baseMulletsReward = 2.02;

       temp188.maxHPmult = 42;
       temp188.atkMult = 1.02;
       temp188.defMult = .95;
       temp188.intMult = .75;
       temp188.sptMult = 1.05;
       temp188.agiMult = .9;
       temp188.perMult = .84;
       temp188.lukMult = .89;
       temp188.aptMult = .9;
       temp188.mulMult = .85;

       temp188.AttachSpecialProperty(GlobalModTypes.inflictBleed, ModType.percent, .14);
       temp188.AttachSkill(new Skill(combat.GetSkillData(1032)), .4f);
       combat.enemyData.Add(temp188);

       //************************************1010
       EnemyData temp189 = new EnemyData (1010);
       temp189.name = "Blargle Beast";
       temp189.desc = "What the heck even is this thing?  Nightmare fuel, sheesh.";
       temp189.enemyType = EnemyType.boss;
       temp189.family = EnemyFamily.Beast;
       temp189.damageStat = Stats.attack;

       temp189.baseExpReward = 8.9;
       temp189.baseMulletsReward = 12.9;

       temp189.maxHPmult = 117;
       temp189.atkMult = 1.07;
       temp189.defMult = 1.11;
       temp189.intMult = .88;
       temp189.sptMult = .88;
       temp189.agiMult = .88;
       temp189.perMult = .88;
       temp189.lukMult = .88;
       temp189.aptMult = .88;
       temp189.mulMult = .85;

       temp189.minionID = 1011;

       temp189.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .35);
       // Bosses 1010 and 1012 share skill data 1097 at 0.31f.
       temp189.AttachSpecialProperty(GlobalModTypes.inflictConfused, ModType.percent, .1);
       temp189.AttachSkill(new Skill(combat.GetSkillData(1097)), .31f);
       combat.enemyData.Add(temp189);

       //***********************************1011
       EnemyData temp190 = new EnemyData (1011);
       temp190.name = "Blargle Herder";
       temp190.desc = "These guys herd to the Blarge Beasts towards prey and threats";
       temp190.enemyType = EnemyType.normal;
       temp190.family = EnemyFamily.Humanoid;
       temp190.damageStat = Stats.attack;

       temp190.baseExpReward = 2.03;
       temp190.baseMulletsReward = 2.03;

       temp190.maxHPmult = 42;
       temp190.atkMult = .91;
       temp190.defMult = 1.04;
       temp190.intMult = .95;
       temp190.sptMult = 1.06;
       temp190.agiMult = .95;
       temp190.perMult = 1.01;
       temp190.lukMult = .99;
       temp190.aptMult = .98;
       temp190.mulMult = .95;

       // Blargle Herder is tagged Humanoid, not Beast like its boss 1010.
       temp190.buffer = true;

       temp190.AttachSkill(new Skill(combat.GetSkillData(1098)), .35f);
       combat.enemyData.Add(temp190);

       //*************************************1012
       EnemyData temp191 = new EnemyData (1012);
       temp191.name = "Crazed Druid";
       temp191.desc = "100% chance there are some sort of wacky drugs invovled here.";
       temp191.enemyType = EnemyType.boss;
       temp191.family = EnemyFamily.Humanoid;
       temp191.damageStat = Stats.spirit;

       temp191.baseExpReward = 8.9;
       temp191.baseMulletsReward = 12.9;

       temp191.maxHPmult = 115;
       temp191.atkMult = 1f;
       temp191.defMult = 1.06;
       temp191.intMult = 1f;
       temp191.sptMult = 1.07;
       temp191.agiMult = .9;
       temp191.perMult = .98;
       temp191.lukMult = .96;
       temp191.aptMult = .95;
       temp191.mulMult = .88;

       temp191.minionID = 1013;

       temp191.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .4);
       temp191.AttachSpecialProperty(GlobalModTypes.inflictBerzerk, ModType.percent, .14);
       temp191.AttachSkill(new Skill(combat.GetSkillData(1097)), .31f);
       combat.enemyData.Add(temp191);

       //***************************************1013
       EnemyData temp192 = new EnemyData (1013);
       temp192.name = "Armored Chomper";
       temp192.desc = "I'm sure with a nice home it would've turned out ok";
       temp192.enemyType = EnemyType.normal;
       temp192.family = EnemyFamily.Beast;
       temp192.damageStat = Stats.attack;

       temp192.baseExpReward = 2.05;
       temp192.baseMulletsReward = 2.05;

       temp192.maxHPmult = 42;
       temp192.atkMult = .91;
       temp192.defMult = 1.21;
       temp192.intMult = .9;
       temp192.sptMult = 1.12;
       temp192.agiMult = .88;
       temp192.perMult = 1f;
       temp192.lukMult = .98;
       temp192.aptMult = 1.05;
       temp192.mulMult = .91;

       temp192.AttachSkill(new Skill(combat.GetSkillData(1100)), .35f);
       combat.enemyData.Add(temp192);

        //****************************************1014
       EnemyData temp193 = new EnemyData (1014);
       temp193.name = "Blueberry Dragon";
       temp193.desc = "The most fearsome fruit dragon in existence";
       temp193.enemyType = EnemyType.boss;
       temp193.family = EnemyFamily.Dragon;
       temp193.damageStat = Stats.attack;

       temp193.baseExpReward = 9.1;
       temp193.baseMulletsReward = 12.9;

       temp193.maxHPmult = 115;
       temp193.atkMult = 1.06;
       temp193.defMult = .98;
       temp193.intMult = 1.15;
       temp193.sptMult = 1.15;
       temp193.agiMult = .9;
       temp193.perMult = .99;
       temp193.lukMult = 1.01;
       temp193.aptMult = .98;
       temp193.mulMult = 1.03;

       temp193.buffer = true;

       temp193.minionID = 1015;

       temp193.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .4);
       temp193.AttachSkill(new Skill(combat.GetSkillData(1101)), .41f);
       combat.enemyData.Add(temp193);

       //**********************************************1015
       EnemyData temp194 = new EnemyData (1015);
       temp194.name = "Blueberry Whelp";
       temp194.desc = "The most fearsome baby fruit dragon in existance";
       temp194.enemyType = EnemyType.normal;
       temp194.family = EnemyFamily.Dragon;
       temp194.damageStat = Stats.attack;

       temp194.baseExpReward = 2.04;
       temp194.baseMulletsReward = 2.04;

       temp194.maxHPmult = 42;
       temp194.atkMult = 1.06;
       temp194.defMult = .98;
       temp194.intMult = 1.15;
       temp194.sptMult = 1.15;
       temp194.agiMult = .9;
       temp194.perMult = .99;
       temp194.lukMult = 1.01;
       temp194.aptMult = .98;
       temp194.mulMult = 1.03;

       temp194.buffer = true;

       // 1014 and 1015 share skill data 1101, at 0.41f and 0.33f.
       temp194.AttachSkill(new Skill(combat.GetSkillData(1101)), .33f);
       combat.enemyData.Add(temp194);

       //***********************************1016
       EnemyData temp195 = new EnemyData (1016);
       temp195.name = "Eldritch Earth Slime";
       temp195.desc = "This thing is like a fusion of a slime with the earth itself!";
       temp195.enemyType = EnemyType.boss;
       temp195.family = EnemyFamily.Slime;
       temp195.damageStat = Stats.attack;

       temp195.baseExpReward = 9f;
       temp195.baseMulletsReward = 13f;

       temp195.maxHPmult = 105;
       temp195.atkMult = .95;
       temp195.defMult = 1.01;
       temp195.intMult = .95;
       temp195.sptMult = 1.31;
       temp195.agiMult = .91;
       temp195.perMult = .99;
       temp195.lukMult = 1.03;
       temp195.aptMult = 1.04;
       temp195.mulMult = .86;

       temp195.minionID = 1017;

       temp195.buffer = true;
       temp195.aoe = true;

       // Id 1016 is the only boss with a drop row: item 3000 at 0.001, the smallest rate in the
       // file.
       temp195.dropTable.AddDrop(3000, 0.001, 1);

       temp195.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .1);
       temp195.AttachSkill(new Skill(combat.GetSkillData(1000)), .35f);
       combat.enemyData.Add(temp195);

       //***************************************1017
       EnemyData temp196 = new EnemyData (1017);
       temp196.name = "Eldrich Larva";
       temp196.desc = "A child eldrich slime?  How does it reproduce?";
       temp196.enemyType = EnemyType.normal;
       temp196.family = EnemyFamily.Slime;
       temp196.damageStat = Stats.attack;

       temp196.baseExpReward = 3f;
       temp196.baseMulletsReward = 4f;

       temp196.maxHPmult = 42;
       temp196.atkMult = .95;
       temp196.defMult = 1.01;
       temp196.intMult = .95;
       temp196.sptMult = 1.31;
       temp196.agiMult = .91;
       temp196.perMult = .99;
       temp196.lukMult = 1.03;
       temp196.aptMult = 1.04;
       temp196.mulMult = .86;

       // Id 1017 uses skill data 1 at 0.2f, the lowest argument among the eleven entries using
       // that skill.
       temp196.AttachSkill(new Skill(combat.GetSkillData(1)), .2f);
       combat.enemyData.Add(temp196);

       //*********************************1018
       EnemyData temp197 = new EnemyData (1018);
       temp197.name = "Cyborg Horror Mage";
       temp197.desc = "It is more machine than... whatever organic thing that used to be.  Also note, the front of my pants are wet from being splashed by a puddle - no other reason.";
       temp197.enemyType = EnemyType.boss;
       temp197.family = EnemyFamily.Mech;
       temp197.damageStat = Stats.intelligence;

       temp197.baseExpReward = 9.1;
       temp197.baseMulletsReward = 12.9;

       temp197.maxHPmult = 115;
       temp197.atkMult = 1f;
       temp197.defMult = .96;
       temp197.intMult = 1.14;
       temp197.sptMult = 1.24;
       temp197.agiMult = .9;
       temp197.perMult = 1f;
       temp197.lukMult = 1.3;
       temp197.aptMult = .91;
       temp197.mulMult = 1.05;

       temp197.buffer = true;
       temp197.aoe = true;

       temp197.minionID = 606;

       // Id 1018 has the largest property values among the bosses: resistAllStatus 0.9,
       // inflictFear 0.65 and inflictDazed 0.75.
       temp197.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .9);
       temp197.AttachSpecialProperty(GlobalModTypes.inflictFear, ModType.percent, .65);
       temp197.AttachSpecialProperty(GlobalModTypes.inflictDazed, ModType.percent, .75);
       temp197.AttachSkill(new Skill(combat.GetSkillData(1115)), .41f);
       combat.enemyData.Add(temp197);



       //****************************RARE ENEMIES
       //ID 5000-5002

       //********************************5000
       	EnemyData temp198 = new EnemyData (5000);
		// The rare ids 5000 to 5002 use EnemyType.rare and share an extreme stat shape: defMult
		// and sptMult 25, perMult 1000, lukMult and aptMult 5, mulMult 10. Against that they have
		// low maxHPmult (2.5, 2.8, 3) and baseExpReward 20.
		temp198.name = "Slime Shade";
		temp198.desc = "Almost more like the absence of a slime than an actual slime.";
		temp198.enemyType = EnemyType.rare;
		temp198.family = EnemyFamily.Slime;
		temp198.damageStat = Stats.attack;

		temp198.baseExpReward = 20f;
		temp198.baseMulletsReward = 0.5;

		temp198.maxHPmult = 2.5;
		temp198.atkMult = 1f;
		temp198.defMult = 25f;
		temp198.intMult = 1f;
		temp198.sptMult = 25f;
		temp198.agiMult = 2f;
		temp198.perMult = 1000f;
		temp198.lukMult = 5f;
		temp198.aptMult = 5f;
		temp198.mulMult = 10f;

		// Each shade drops its own item (2900, 2901, 2902) at 0.05 and uses skill data 9999 at
		// 0.25f. inflictFear rises 0.5, 0.6, 0.75.
		temp198.dropTable.AddDrop(2900, .05, 1);

		temp198.AttachSpecialProperty(GlobalModTypes.inflictFear, ModType.percent, 0.5);
		temp198.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .95);

		temp198.AttachSkill(new Skill(combat.GetSkillData(9999)), 0.25f);
		combat.enemyData.Add(temp198);

		//********************************5001
		EnemyData temp199 = new EnemyData (5001);
		temp199.name = "Creeper Shade";
		temp199.desc = "Some shadowy creepy thing that you can't even really see.";
		temp199.enemyType = EnemyType.rare;
		// Creeper Shade and Mecha Shade are tagged EnemyFamily.Beast. GetFamily(EnemyFamily.Beast)
		// therefore returns fifteen entries: 200-206, 500, 508, 1008, 1009, 1010, 1013, 5001 and
		// 5002.
		temp199.family = EnemyFamily.Beast;
		temp199.damageStat = Stats.attack;

		temp199.baseExpReward = 20f;
		temp199.baseMulletsReward = 0.5;

		temp199.maxHPmult = 2.8;
		temp199.atkMult = 1.1;
		temp199.defMult = 25f;
		temp199.intMult = 1f;
		temp199.sptMult = 25f;
		temp199.agiMult = 2.1;
		temp199.perMult = 1000f;
		temp199.lukMult = 5f;
		temp199.aptMult = 5f;
		temp199.mulMult = 10f;

		temp199.dropTable.AddDrop(2901, .05, 1);

		temp199.AttachSpecialProperty(GlobalModTypes.inflictFear, ModType.percent, 0.6);
		temp199.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .95);

		temp199.AttachSkill(new Skill(combat.GetSkillData(9999)), 0.25f);
		combat.enemyData.Add(temp199);

		//********************************5002
		EnemyData temp200 = new EnemyData (5002);
		temp200.name = "Mecha Shade";
		temp200.desc = "The shadow of some nightmare mechanized creation that can kill your mind and body both.";
		temp200.enemyType = EnemyType.rare;
		temp200.family = EnemyFamily.Beast;
		temp200.damageStat = Stats.attack;

		temp200.baseExpReward = 20f;
		temp200.baseMulletsReward = 0.5;

		temp200.maxHPmult = 3f;
		temp200.atkMult = 1.1;
		temp200.defMult = 25f;
		temp200.intMult = 1f;
		temp200.sptMult = 25f;
		temp200.agiMult = 2.1;
		temp200.perMult = 1000f;
		temp200.lukMult = 5f;
		temp200.aptMult = 5f;
		temp200.mulMult = 10f;

		temp200.dropTable.AddDrop(2902, .05, 1);

		temp200.AttachSpecialProperty(GlobalModTypes.inflictFear, ModType.percent, 0.75);
		// Id 5002 is the only shade with a second inflict property, confused at 0.5.
		temp200.AttachSpecialProperty(GlobalModTypes.inflictConfused, ModType.percent, .5);
		temp200.AttachSpecialProperty(GlobalModTypes.resistAllStatus, ModType.percent, .95);

		temp200.AttachSkill(new Skill(combat.GetSkillData(9999)), 0.25f);
		combat.enemyData.Add(temp200);
	}

	/// <summary>
	/// Maps each id in enemyIDlist to GetEnemy's result, keeping input order and length. For
	/// example, [10, 10, 9000] yields three elements: the Generic Slime entry twice, then
	/// default(EnemyData) because no entry has id 9000. A null enemyIDlist throws
	/// NullReferenceException at the foreach, and an empty list returns an empty list.
	/// </summary>
	public List<EnemyData> BuildEnemyDataListForMap(List<int> enemyIDlist)
	{
        // A new list on every call, so adding to or removing from it leaves combat.enemyData
        // unchanged.
        List<EnemyData> output = new List<EnemyData>();
        
        // Each GetEnemy call scans combat.enemyData from the start, so the work is the id count
        // times the list length, 152 after one BuildEnemyDatabase call.
        foreach (int inputID in enemyIDlist)
            output.Add(GetEnemy(inputID));

        return output;
	}
	
	/// <summary>
	/// Returns a new array of every entry whose family equals the argument, in combat.enemyData
	/// order. A family with no entries yields an empty array. For example, EnemyFamily.Slime
	/// returns ids 10-19, 509, 1016, 1017 and 5000.
	/// </summary>
	public EnemyData[] GetFamily(EnemyFamily family)
	{
		// Where is evaluated only when ToArray runs, so the array is a snapshot: entries added to
		// combat.enemyData later do not appear in it.
		return combat.enemyData.Where(x => x.family == family).ToArray();
	}

	/// <summary>
	/// List.Find returns the first entry whose id matches, or default(EnemyData) when none does, so
	/// callers must handle that case. If an id was added twice, the earlier entry is returned.
	/// </summary>
	public EnemyData GetEnemy(int id)
	{
		return combat.enemyData.Find(enemy => enemy.id == id);
	}
}
