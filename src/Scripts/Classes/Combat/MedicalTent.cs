/*
 * A summoned combatant that heals: UseTent spends one use to restore the damage amount times
 * conversionStrength to a hero and shows the heal in the explore UI, while BoostTent adds uses and
 * 10% strength, at most ten times.
 */
using UnityEngine;
using static GameData;

[System.Serializable]
public class MedicalTent : Character {

    public string owner;
    public int maxUses;
    public int usesLeft;
    public double conversionStrength;
    public int timesBoosted;

    public MedicalTent() {

    }

    public MedicalTent(Hero summoner, double summonPower) {
        owner = summoner.name;
        type = CombatantType.MedicTent;
        // Int Random.Range excludes its upper bound, so a level of 3 gives 2 to 5 uses.
        maxUses = 2 + Random.Range(0, summoner.GetClass(11).level+1);
        usesLeft = maxUses;
        conversionStrength = summonPower;
        name = "Medical tent of power " + summonPower;
    }

    public void UseTent(Hero target, double damageAmount, ExploreUI exploreUI) {
        usesLeft -= 1;
        target.RestoreHP(damageAmount * conversionStrength);
        exploreUI.HealCharacter(target, damageAmount * conversionStrength);
    }

    public void BoostTent(Hero summoner) {
        if (timesBoosted >= 10) { return; }
        usesLeft += Random.Range(1, summoner.GetClass(11).level+1);
        // maxUses rises to match, so after any boost usesLeft is no greater than maxUses.
        if (usesLeft > maxUses) {
            maxUses = usesLeft;
        }
        conversionStrength *= 1.1;
        timesBoosted++;
    }

}
