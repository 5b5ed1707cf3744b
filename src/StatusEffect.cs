/*
 * Represents one timed status on a combatant. The constructor turns random placeholders into a
 * concrete effect, records whether that effect is positive and stores bomb damage. ReduceDuration
 * counts the duration down, and IncreaseDuration extends it with diminishing returns. DefuseBomb
 * clears a bomb, and GetToolTipDisplayText gives the effect's label.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class StatusEffect
{
	public StatusEffect(StatusEffects status, float duration, double bombDamage = 0.0, bool skillDefinition = false)
	{
		this.durationLeft = duration;
		// With skillDefinition set, a random placeholder is kept as is rather than resolved.
		if (!skillDefinition && (status == StatusEffects.random || status == StatusEffects.randomNegative || status == StatusEffects.randomPositive))
		{
			List<StatusEffects> list = new List<StatusEffects>();
			if (status == StatusEffects.randomPositive)
			{
				// Each list is the pool a placeholder can resolve to; only the random pool
				// includes berzerk and lure.
				list = new List<StatusEffects>
				{
					StatusEffects.awesomified,
					StatusEffects.barrier,
					StatusEffects.inspired,
					StatusEffects.thorns,
					StatusEffects.regen,
					StatusEffects.sharpsight,
					StatusEffects.haste
				};
			}
			else if (status == StatusEffects.randomNegative)
			{
				list = new List<StatusEffects>
				{
					StatusEffects.stupidified,
					StatusEffects.burn,
					StatusEffects.slow,
					StatusEffects.seal,
					StatusEffects.stoned,
					StatusEffects.fear,
					StatusEffects.inept,
					StatusEffects.bleed,
					StatusEffects.dazed,
					StatusEffects.confused,
					StatusEffects.blind,
					StatusEffects.frozen,
					StatusEffects.poison,
					StatusEffects.sleep,
					StatusEffects.confused
				};
			}
			else if (status == StatusEffects.random)
			{
				list = new List<StatusEffects>
				{
					StatusEffects.awesomified,
					StatusEffects.barrier,
					StatusEffects.berzerk,
					StatusEffects.inspired,
					StatusEffects.thorns,
					StatusEffects.regen,
					StatusEffects.haste,
					StatusEffects.sharpsight,
					StatusEffects.stupidified,
					StatusEffects.burn,
					StatusEffects.slow,
					StatusEffects.seal,
					StatusEffects.inept,
					StatusEffects.stoned,
					StatusEffects.fear,
					StatusEffects.bleed,
					StatusEffects.dazed,
					StatusEffects.blind,
					StatusEffects.frozen,
					StatusEffects.poison,
					StatusEffects.sleep,
					StatusEffects.confused,
					StatusEffects.lure
				};
			}
			// The effect becomes the first element after List.Shuffle reorders the pool.
			list.Shuffle<StatusEffects>();
			status = list[0];
		}
		this.statusEffect = status;
		// Computed from the resolved effect, not from the placeholder.
		this.positive = CustomFunctions.IsStatusPositive(this.statusEffect);
		// Stored for any status, but within this class it is read only for bombs.
		this.bombDamage = bombDamage;
	}

	public StatusEffect()
	{
	}

	public void ReduceDuration(float amountToReduce)
	{
		// No floor here, so durationLeft can go below zero.
		this.durationLeft -= amountToReduce;
	}

	public void IncreaseDuration(float amountToIncrease)
	{
		// Thresholds compound. At 250 the amount is scaled by 0.8 × 0.7 = 0.56, so adding 10 adds
		// 5.6; past 6400 all seven factors apply and only about 0.4% is added.
		if (this.durationLeft > 100f)
		{
			amountToIncrease *= 0.8f;
		}
		if (this.durationLeft > 200f)
		{
			amountToIncrease *= 0.7f;
		}
		if (this.durationLeft > 400f)
		{
			amountToIncrease *= 0.6f;
		}
		if (this.durationLeft > 800f)
		{
			amountToIncrease *= 0.5f;
		}
		if (this.durationLeft > 1600f)
		{
			amountToIncrease *= 0.4f;
		}
		if (this.durationLeft > 3200f)
		{
			amountToIncrease *= 0.3f;
		}
		if (this.durationLeft > 6400f)
		{
			amountToIncrease *= 0.2f;
		}
		this.durationLeft += amountToIncrease;
	}

	public void DefuseBomb()
	{
		if (this.statusEffect == StatusEffects.bomb)
		{
			// Zeroing both ends the bomb and removes its damage; other effects are left untouched.
			this.durationLeft = 0f;
			this.bombDamage = 0.0;
		}
	}

	public string GetToolTipDisplayText()
	{
		if (this.statusEffect == StatusEffects.awesomified)
		{
			return "Awesomified";
		}
		if (this.statusEffect == StatusEffects.barrier)
		{
			return "Barrier";
		}
		if (this.statusEffect == StatusEffects.berzerk)
		{
			return "Berzerk";
		}
		if (this.statusEffect == StatusEffects.bleed)
		{
			return "Bleeding";
		}
		if (this.statusEffect == StatusEffects.blind)
		{
			return "Blinded";
		}
		if (this.statusEffect == StatusEffects.bomb)
		{
			// The text ends with " in ", so the remaining time can follow it; "n0" formats the
			// damage with group separators and no decimals.
			return string.Concat(new string[]
			{
				"Bomb will explode for ",
				this.bombDamage.ToString("n0"),
				" in "
			});
		}
		if (this.statusEffect == StatusEffects.burn)
		{
			return "Burning";
		}
		if (this.statusEffect == StatusEffects.confused)
		{
			return "Confused";
		}
		if (this.statusEffect == StatusEffects.dazed)
		{
			return "Dazed";
		}
		if (this.statusEffect == StatusEffects.fear)
		{
			return "Fear";
		}
		if (this.statusEffect == StatusEffects.frozen)
		{
			return "Frozen";
		}
		if (this.statusEffect == StatusEffects.haste)
		{
			return "Haste";
		}
		if (this.statusEffect == StatusEffects.inept)
		{
			return "Inept";
		}
		if (this.statusEffect == StatusEffects.inspired)
		{
			return "Inspired";
		}
		if (this.statusEffect == StatusEffects.lure)
		{
			return "Lure";
		}
		if (this.statusEffect == StatusEffects.poison)
		{
			return "Poisoned";
		}
		if (this.statusEffect == StatusEffects.regen)
		{
			return "Regeneration";
		}
		if (this.statusEffect == StatusEffects.seal)
		{
			return "Sealed";
		}
		if (this.statusEffect == StatusEffects.sharpsight)
		{
			return "Sharp Sight";
		}
		if (this.statusEffect == StatusEffects.sleep)
		{
			return "Sleeping";
		}
		if (this.statusEffect == StatusEffects.slow)
		{
			return "Slowed";
		}
		if (this.statusEffect == StatusEffects.stoned)
		{
			return "Stoned";
		}
		if (this.statusEffect == StatusEffects.stupidified)
		{
			return "Stupidified";
		}
		if (this.statusEffect == StatusEffects.thorns)
		{
			return "Thorns";
		}
		// Effects without a branch here, such as the random placeholders, fall through to this
		// text.
		return "Needs Description";
	}

	public StatusEffects statusEffect;

	/// <summary>
	/// Counts down through ReduceDuration; DefuseBomb sets it to 0.
	/// </summary>
	public float durationLeft;

	public double bombDamage;

	public bool positive;
}
