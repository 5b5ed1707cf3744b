/*
 * A summoned turret whose type, ammunition and timing are rolled from six presets when it is
 * created. Fire uses one round and sets timeUntilNextAction to the short round delay. When a salvo
 * is spent it reloads and waits the longer salvo delay, and with no salvos left it sets outOfAmmo.
 * Boosts raise damage or crit rate and grant an extra salvo.
 */
using System;
using UnityEngine;

[Serializable]
public class Turret : Character
{
	public Turret()
	{
	}

	public Turret(Hero summoner, double summonPower)
	{
		this.DetermineTurretType();
		// ownerID links the turret to the summoning hero's id.
		this.ownerID = summoner.id;
		this.type = CombatantType.Turret;
	}

	public void BoostTurret()
	{
		// Boosts compound: two turret boosts give 1.21× round damage.
		this.roundDamageMult *= 1.1;
		this.salvosLeft++;
	}

	public void BoostCrit()
	{
		this.critRate *= 1.2f;
		this.salvosLeft++;
	}

	public void DetermineTurretType()
	{
		// Unity's integer Range excludes the upper bound, so level runs from 1 to 6, one value per
		// preset.
		this.level = UnityEngine.Random.Range(1, 7);
		if (this.level == 1)
		{
			this.name = "Rat-a-tat-a-tattler";
			this.salvosLeft = 8;
			this.roundsPerSalvo = 10;
			this.delayBetweenRounds = 0.1f;
			this.delayBetweenSalvos = 8f;
			this.roundDamageMult = 0.11;
			this.aoe = false;
			this.splash = false;
			this.critRate = 0.25f;
		}
		else if (this.level == 2)
		{
			this.name = "Shifty Sheller";
			this.salvosLeft = 5;
			this.roundsPerSalvo = 5;
			this.delayBetweenRounds = 0.2f;
			this.delayBetweenSalvos = 5.5f;
			this.roundDamageMult = 0.12;
			this.aoe = false;
			this.splash = true;
			this.critRate = 0.12f;
		}
		else if (this.level == 3)
		{
			this.name = "Big Blaster";
			this.salvosLeft = 4;
			this.roundsPerSalvo = 3;
			this.delayBetweenRounds = 0.3f;
			this.delayBetweenSalvos = 4.25f;
			this.roundDamageMult = 0.15;
			this.aoe = false;
			this.splash = true;
			this.critRate = 0.1f;
		}
		else if (this.level == 4)
		{
			this.name = "Shooty Shotgun";
			this.salvosLeft = 6;
			this.roundsPerSalvo = 2;
			this.delayBetweenRounds = 1f;
			this.delayBetweenSalvos = 4f;
			this.roundDamageMult = 0.3;
			this.aoe = false;
			this.splash = false;
			this.critRate = 0.2f;
		}
		else if (this.level == 5)
		{
			this.name = "Kablammo Kaboomer";
			this.salvosLeft = 7;
			this.roundsPerSalvo = 1;
			this.delayBetweenRounds = 0.25f;
			this.delayBetweenSalvos = 7f;
			this.roundDamageMult = 0.5;
			this.aoe = true;
			this.splash = false;
			this.critRate = 0.06f;
		}
		else if (this.level == 6)
		{
			this.name = "Gigundo Grenadier";
			this.salvosLeft = 4;
			this.roundsPerSalvo = 1;
			this.delayBetweenRounds = 0.25f;
			this.delayBetweenSalvos = 10f;
			this.roundDamageMult = 0.75;
			this.aoe = true;
			this.splash = false;
			this.critRate = 0.05f;
		}
		// The first salvo is loaded here without spending salvosLeft.
		this.roundsLeft = this.roundsPerSalvo;
	}

	public void Fire()
	{
		this.roundsLeft--;
		if (this.roundsLeft > 0)
		{
			this.timeUntilNextAction = this.delayBetweenRounds;
			return;
		}
		// Total shots are (salvosLeft + 1) × roundsPerSalvo. The Gigundo preset fires 5 single
		// rounds, and the fifth sets outOfAmmo.
		if (this.salvosLeft > 0)
		{
			this.salvosLeft--;
			this.roundsLeft = this.roundsPerSalvo;
			this.timeUntilNextAction = this.delayBetweenSalvos;
			return;
		}
		// timeUntilNextAction is left unchanged once the turret is out of ammo.
		this.outOfAmmo = true;
	}

	public void AddSalvos(int howMany)
	{
		this.salvosLeft += howMany;
	}

	public int level;

	public int ownerID;

	public int timesBoosted;

	public int timesReloaded;

	public int salvosLeft;

	public int roundsPerSalvo;

	public int roundsLeft;

	public float delayBetweenRounds;

	public float delayBetweenSalvos;

	public double roundDamageMult;

	public bool aoe;

	public bool splash;

	public float critRate;

	public float timeUntilNextAction;

	public bool outOfAmmo;

	/// <summary>
	/// Default hit chance shared by every preset.
	/// </summary>
	public float hitChance = 0.95f;
}
