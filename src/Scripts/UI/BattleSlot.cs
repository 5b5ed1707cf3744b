/*
 * Drives one combat portrait in the battle UI. A Character is bound with AddCharacter, and
 * UpdateSlot is then called to refresh the bars, status and buff icons, action gauge, revive timer
 * and info tooltip from that character's current state. Event methods such as Damaged, Healed,
 * Crit, CastSkill and Dead each spawn a child copy of effectPrefab through GenerateEffectPrefab
 * and start its Fade with a text, a sprite or a style key. Targeting methods keep the enemy's
 * targeted flag, the targeted marker and GM.combat.currentTargetedEnemy in step. The stance panel
 * lets a hero pick a battle stance, and ToggleStancePanel closes any other hero slot's open panel
 * before opening this one.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Text;

public class BattleSlot : MonoBehaviour
{
	public Character character;
	public Image charImage;
	public Slider hpBar;
	public Slider apBar;
	public Image classImage;
	public Image[] statusImage;
	public TextMeshProUGUI extraStatusText;
	public TextMeshProUGUI timerText;
	public GameObject actionGuageBackground;
	public Image actionGuage;
	public Image targetedImage;
	public GameObject effectPrefab;
	public Image[] buffImage;
	public Image[] buffUpArrows;
	public Image[] buffDownArrows;
	public TextMeshProUGUI extraBuffText;
	/// <summary>
	/// Last buff count that UpdateBuff drew; icons are rebuilt only when the live count differs.
	/// AddCharacter sets this and numberOfStatusEffects to 99, so the first update after binding
	/// redraws unless the count happens to equal that value.
	/// </summary>
	int numberOfBuffs;
	int numberOfStatusEffects;

	public Button characterButton;
	public Image infoButton;

	public ExploreUI exploreUI;
	public GameManager GM;
	public Combat combat;

	public Sprite attackImage;
	public Sprite skillGuageImage;
	public Sprite attackGuageImage;
	public Sprite defendGuageImage;
	public Sprite itemGuageImage;

	[Header("Cached Images")]
	public Sprite open;
	public Sprite close;
	public Sprite locked;
	/// <summary>
	/// Dead picks one of these at random, so the array must hold at least one sprite or the index
	/// throws.
	/// </summary>
	public Sprite[] deadImage;

	[Header("Stance Panel")]
	public GameObject stancePanel;
	public Image currentStanceImage;
	public TextMeshProUGUI currentStaceTime;
	public Image[] availableStanceImages;
	/// <summary>
	/// Kept in step by ShowStancePanel and HideStancePanel. While true, Attack shows no effect and
	/// UpdateSlot refreshes the current stance's remaining time.
	/// </summary>
	public bool stancePanelOpen;

	[Header("Monster Info Box")]
	public Transform enemyInfoBox;
	public TextMeshProUGUI enemyNameText;
	public Image enemyAttStatImage;
	public TextMeshProUGUI enemyAttText;
	public TextMeshProUGUI enemyDefText;

	/// <summary>
	/// Resets every visual piece for a newly bound combatant. The AP bar is only switched on here
	/// for heroes, and the enemy info box is only filled for enemies.
	/// </summary>
	public void AddCharacter(Character character)
	{
		CustomFunctions.ShowObject(this.gameObject);
		this.character = character;
		SetCharImage();
		SetBars();

		actionGuage.fillAmount = 0;
		actionGuageBackground.SetActive(true);

		numberOfBuffs = 99;
		numberOfStatusEffects = 99;

		charImage.color = Color.white;
		hpBar.gameObject.SetActive(true);

		if (character.type == CombatantType.Hero)
		{
			apBar.gameObject.SetActive(true);
		}

		actionGuageBackground.SetActive(true);
		infoButton.gameObject.SetActive(true);

		// Runs after the bars are set, so a combatant that is already dead gets the corpse sprite,
		// cleared statuses and the death effect straight away.
		if (character.status == CombatStatus.dead)
		{
			Dead();
		}

		if (character.type == CombatantType.Enemy)
		{
			enemyInfoBox.gameObject.SetActive(true);
			enemyNameText.text = character.name;
			// The icon path uses the name of the enemy's damage stat, and the attack text shows
			// that stat's calculated value with thousand separators, e.g. 12345.6 becomes
			// "12,346".
			enemyAttStatImage.sprite = Resources.Load<Sprite>("Icons/Stats/" + character.ConvertToEnemy().enemyData.damageStat.ToString());
			enemyAttText.text = character.GetStat(character.ConvertToEnemy().enemyData.damageStat).calculatedValue.ToString("n0");
			enemyDefText.text = character.GetStat(Stats.defense).calculatedValue.ToString("n0");
		}
	}

	public void UpdateSlot()
	{
		// A null character or id 0 clears the slot, which also nulls the character and hides the
		// slot.
		if (character == null)
		{
			ClearBattleSlot();
			return;
		}

		if (character.id == 0)
		{
			ClearBattleSlot();
			return;
		}

		SetBars();
		SetStatus();
		UpdateActionGuage();
		UpdateRezTimer();
		UpdateBuff();
		// Runs last so the tooltip reads the same state the bars and icons were just drawn from.
		BuildTooltip();

		if (stancePanelOpen)
		{
			if (character.type == CombatantType.Hero)
			{
				Hero hero = character.ConvertToHero();
				currentStaceTime.text = DisplayConversions.FormatTimeWithColons(hero.GetStance(hero.currentBattleStance).currentDuration);
			}
		}
	}

	public void Attack()
	{
		// No attack effect is shown while the stance panel is open.
		if (stancePanelOpen)
		{ return; }

		GameObject effect = GenerateEffectPrefab();
		Fade fade = effect.GetComponent<Fade>();
		fade.fadingText.text = "";
		fade.StartFade(GM, true, "attack");
		effect.GetComponent<Image>().sprite = attackImage;

		// Turret effects drift left instead of using the default motion.
		if (character.type == CombatantType.Turret)
		{
			fade.floatLeft = true;
		}
	}

	public void BombRoamerClicked()
	{
		GameObject effect = GenerateEffectPrefab();
		effect.GetComponent<Image>().sprite = Resources.Load<Sprite>("Icons/Roamers/combatBomb");
		Fade fade = effect.GetComponent<Fade>();
		fade.StartFade(GM, true, "stance");
		fade.growShrinkRate = 0.04F;
		fade.fadingText.text = "";
	}

	/// <summary>
	/// Appends one buff line and returns the same builder. Additive buffs show a signed amount,
	/// e.g. modAmount 5 with 12.4s left gives "...: +5 for 12s". Other buffs show a two-decimal
	/// multiplier, red when below 1, e.g. 0.75 gives "&lt;color=red&gt;0.75&lt;/color&gt;x for
	/// 12s".
	/// </summary>
	public StringBuilder BuildBuffTooltip(Buff buff, StringBuilder builder)
	{
		if (buff.modType == ModType.add)
		{
			builder.Append(CustomFunctions.GetGlobalModDescription(buff.buff)).Append(": ");
			if (buff.modAmount > 0)
			{ builder.Append("+"); }
			builder.Append(buff.modAmount).Append(" for ").Append(buff.buffDuration.ToString("F0")).AppendLine("s");
		}
		else
		{
			builder.Append(CustomFunctions.GetGlobalModDescription(buff.buff)).Append(": ");
			if (buff.modAmount < 1)
			{ builder.Append("<color=red>"); }
			builder.Append(buff.modAmount.ToString("n2"));
			if (buff.modAmount < 1)
			{ builder.Append("</color>"); }
			builder.Append("x for ").Append(buff.buffDuration.ToString("F0")).AppendLine("s");
		}

		return builder;
	}

	/// <summary>
	/// Builds the rich-text tooltip for the info button and stores it in GM.tooltipPopup.tooltips
	/// under infoButton.name. Heroes get their level on the header line. Living combatants get HP,
	/// and heroes also get AP. The action interval appears only during combat. Every status effect
	/// and buff is then appended.
	/// </summary>
	public void BuildTooltip()
	{
		if (character == null)
		{ return; }

		StringBuilder sb = new StringBuilder();

		sb.Append("<u>").Append(character.name).Append("</u>").Append(" - ");

		if (character.type == CombatantType.Hero)
		{
			sb.AppendLine("Level " + character.ConvertToHero().level);
		}

		if (character.status == CombatStatus.dead)
		{
			sb.AppendLine("<size=26>Dead</size>");
		}
		else
		{
			Stat hp = character.GetStat(Stats.maxHP);
			sb.Append("HP: ").Append(hp.amountLeft.ToString("n0")).Append(" / ").AppendLine(hp.calculatedValue.ToString("n0"));

			if (character.type == CombatantType.Hero)
			{
				Stat ap = character.GetStat(Stats.maxAP);
				sb.Append("AP: ").Append(ap.amountLeft.ToString("n0")).Append(" / ").AppendLine(ap.calculatedValue.ToString("n0"));
			}
		}

		if (combat.inCombat && character.status != CombatStatus.dead)
		{
			sb.Append("Action Interval: ").Append(character.battleTimer.ToString("F2")).AppendLine("s");
		}

		foreach (StatusEffect status in character.statusEffects)
		{
			sb.Append(status.GetToolTipDisplayText());
			// Bomb lines read as the status text directly followed by the seconds, without " for
			// ".
			if (status.statusEffect != StatusEffects.bomb)
			{
				sb.Append(" for ");
			}
			sb.AppendLine(status.durationLeft.ToString("n0") + "s");
		}

		foreach (Buff buff in character.buffs)
		{
			sb = BuildBuffTooltip(buff, sb);
		}

		GM.tooltipPopup.tooltips[infoButton.name] = sb.ToString();
	}

	/// <summary>
	/// Shows a "CANX" popup and puts the gauge back to the attack sprite.
	/// </summary>
	public void Canx()
	{
		GameObject effect = GenerateEffectPrefab();
		Fade fade = effect.GetComponent<Fade>();
		fade.fadingText.text = "CANX";
		fade.StartFade(GM, true, "canx", 0.2F);

		SetGuageToAttack();
	}

	public void CastSkill(SkillData data)
	{
		GameObject effect = GenerateEffectPrefab();
		Fade fade = effect.GetComponent<Fade>();
		fade.fadingText.text = data.skillName;
		fade.StartFade(GM, true, "skill", 0.1F);
		effect.GetComponent<Image>().sprite = data.icon;

		// After the skill popup, the gauge sprite returns to the attack look. Canx and UseItem do
		// the same.
		SetGuageToAttack();
	}

	/// <summary>
	/// The explore manager applies the stance change first, so the effect icon below is loaded from
	/// the hero's new currentBattleStance.
	/// </summary>
	public void ChangeStance(int stanceID)
	{
		GM.exploreManager.ChangeBattleStance(character.ConvertToHero(), stanceID);
		HideStancePanel();
		GameObject effect = GenerateEffectPrefab();
		effect.GetComponent<Image>().sprite = Resources.Load<Sprite>("Icons/Battle/Stance/" + character.ConvertToHero().currentBattleStance.ToString());
		Fade fade = effect.GetComponent<Fade>();
		fade.StartFade(GM, true, "stance");
		fade.growShrinkRate = 0.04F;
	}

	public void CleanseStatus()
	{
		GameObject effect = GenerateEffectPrefab();
		Fade fade = effect.GetComponent<Fade>();
		fade.fadingText.text = "Cleansed";
		fade.StartFade(GM, false, "cleanse", 0.1F);
	}

	public void ClearBattleSlot()
	{
		character = null;
		CustomFunctions.HideObject(this.gameObject);
	}

	public void Crit(double damage)
	{
		GameObject effect = GenerateEffectPrefab();
		Fade fade = effect.GetComponent<Fade>();
		fade.fadingText.text = damage.ToString("F0");
		fade.StartFade(GM, false, "crit", 0.1F);
	}

	public void Damaged(double damage)
	{
		GameObject effect = GenerateEffectPrefab();
		Fade fade = effect.GetComponent<Fade>();

		// Damage below 1 shows "<1" rather than a rounded "0". Otherwise F0 rounds, e.g. 12.6
		// shows "13".
		if (damage < 1)
		{ fade.fadingText.text = "<1"; }
		else
		{ fade.fadingText.text = damage.ToString("F0"); }
		fade.StartFade(GM, false, "hit", 0.1F);
	}

	/// <summary>
	/// Plays the death effect, empties the status list and redraws the status icons, empties the
	/// gauge and swaps in a random corpse sprite. Enemies also lose their info box and gauge and
	/// are untargeted.
	/// </summary>
	public void Dead()
	{
		GameObject effect = GenerateEffectPrefab();
		Fade fade = effect.GetComponent<Fade>();
		fade.fadingText.text = "";
		fade.StartFade(GM, true, "dead", 0.1F);

		character.statusEffects.Clear();
		// The list was just cleared, so the count now differs from the cached count and the icons
		// are hidden. If the cache was already 0, nothing needs redrawing.
		SetStatus();

		actionGuage.fillAmount = 0;

		int deadImageLength = deadImage.Length;
		int sprite = UnityEngine.Random.Range(0, deadImageLength);

		charImage.sprite = deadImage[sprite];

		if (character.type == CombatantType.Enemy)
		{
			enemyInfoBox.gameObject.SetActive(false);
			actionGuageBackground.SetActive(false);
			Untargeted();
		}
	}

	public void DefendRoamerClicked(bool skillDefend = false)
	{
		GameObject effect = GenerateEffectPrefab();
		// The skill-granted defend uses a different icon from the roamer-clicked one; the fade
		// style is the same.
		if (!skillDefend)
		{
			effect.GetComponent<Image>().sprite = Resources.Load<Sprite>("Icons/Roamers/combatDefend");
		}
		else
		{
			effect.GetComponent<Image>().sprite = Resources.Load<Sprite>("Icons/UI/skilldefense");
		}

		Fade fade = effect.GetComponent<Fade>();
		fade.StartFade(GM, true, "stance");
		fade.growShrinkRate = 0.04F;
		fade.fadingText.text = "";
	}

	public void Delayed(float amount)
	{
		GameObject effect = GenerateEffectPrefab();
		Fade fade = effect.GetComponent<Fade>();
		fade.fadingText.text = amount.ToString("F1") + "s";
		fade.StartFade(GM, true, "delay", 0.1F);
	}

	public void Explode(double damage)
	{
		GameObject effect = GenerateEffectPrefab();
		Fade fade = effect.GetComponent<Fade>();
		fade.fadingText.text = damage.ToString("F0");
		fade.StartFade(GM, true, "explode", 0.2F);
	}

	/// <summary>
	/// Leaves the slot active but empty: the portrait becomes transparent and the info box and info
	/// button are hidden.
	/// </summary>
	public void Flee()
	{
		// Untargeting must happen before the character is nulled, because Untargeted returns early
		// when character is null.
		if (GM.combat.currentTargetedEnemy == character)
		{
			Untargeted();
		}

		character = null;

		charImage.color = Color.clear;

		if (enemyInfoBox != null)
		{
			enemyInfoBox.gameObject.SetActive(false);
		}

		infoButton.gameObject.SetActive(false);
	}

	/// <summary>
	/// Instantiates the effect and parents it under this slot. Because worldPositionStays is false,
	/// the (0,0,1) position is kept as the local position, placing the popup on the slot.
	/// </summary>
	public GameObject GenerateEffectPrefab()
	{
		Vector3 pos = new Vector3(0, 0, 1);

		GameObject effect = Instantiate(effectPrefab, pos, Quaternion.identity);
		effect.transform.SetParent(transform, false);
		return effect;
	}

	public void Healed(double amount)
	{
		GameObject effect = GenerateEffectPrefab();
		Fade fade = effect.GetComponent<Fade>();
		fade.fadingText.text = amount.ToString("F0");
		fade.StartFade(GM, true, "heal", 0.1F);
	}

	public void HideStancePanel()
	{
		// Also switches the info button back to its "open" sprite.
		CustomFunctions.HideObject(stancePanel, .25F);
		infoButton.sprite = open;
		stancePanelOpen = false;
	}

	public void Missed()
	{
		GameObject effect = GenerateEffectPrefab();
		Fade fade = effect.GetComponent<Fade>();
		fade.fadingText.text = "";
		fade.StartFade(GM, false, "dodge", 0.2F);
	}

	public void PassiveTrigger(ClassData data)
	{
		GameObject effect = GenerateEffectPrefab();
		Fade fade = effect.GetComponent<Fade>();
		fade.fadingText.text = data.passiveName;
		fade.StartFade(GM, true, "skill", 0.1F);
		fade.floatUp = true;
		// The passive's icon is loaded by the class id and floats upward.
		effect.GetComponent<Image>().sprite = Resources.Load<Sprite>("Icons/Classes/Passives/" + data.id.ToString());
	}

	public void RestoreAP(double amount)
	{
		GameObject effect = GenerateEffectPrefab();
		Fade fade = effect.GetComponent<Fade>();
		fade.fadingText.text = amount.ToString("F0");
		fade.StartFade(GM, true, "ap", 0.2F);
	}

	public void ResetActionGuage()
	{
		actionGuage.fillAmount = 0;
	}

	/// <summary>
	/// SetCharImage replaces the corpse sprite chosen in Dead with the normal portrait.
	/// </summary>
	public void Rez()
	{
		GameObject effect = GenerateEffectPrefab();
		Fade fade = effect.GetComponent<Fade>();
		fade.fadingText.text = "";
		fade.StartFade(GM, true, "rez", 0.1F);
		SetCharImage();
	}

	/// <summary>
	/// Heroes get an avatar and a class icon, and enemies get a sprite by enemyID. Any other type,
	/// such as a turret, keeps its current sprite.
	/// </summary>
	public void SetCharImage()
	{
		if (character.type == CombatantType.Hero)
		{
			Hero hero = character.ConvertToHero();
			charImage.sprite = Resources.Load<Sprite>("Avatars/" + hero.avatar.ToString());
			classImage.sprite = Resources.Load<Sprite>("Icons/Classes/" + hero.currentClass.id.ToString());
		}
		else if (character.type == CombatantType.Enemy)
		{
			charImage.sprite = Resources.Load<Sprite>("Enemies/" + character.enemyID.ToString());
		}
	}

	/// <summary>
	/// Shows up to three status icons, hides the remaining icon slots up to index 2 and puts the
	/// overflow count in text. For example, 5 effects give three icons and "+2", while 2 effects
	/// give two icons, a hidden third and empty text. Needs at least three statusImage entries. The
	/// cached count is updated even when nothing is redrawn.
	/// </summary>
	public void SetStatus()
	{
		if (numberOfStatusEffects != character.statusEffects.Count)
		{
			int i = 0;
			foreach (StatusEffect effect in character.statusEffects)
			{
				if (i < 3)
				{
					CustomFunctions.ShowObject(statusImage[i].gameObject);
					statusImage[i].sprite = Resources.Load<Sprite>("Icons/Status/" + character.statusEffects[i].statusEffect.ToString());
				}
				i++;
			}
			for (; i <= 2; i++)
			{
				CustomFunctions.HideObject(statusImage[i].gameObject);
			}
			int status = character.statusEffects.Count;
			if (status > 3)
			{
				extraStatusText.text = "+" + (status - 3).ToString("n0");
			}
			else
			{
				extraStatusText.text = "";
			}
		}
		numberOfStatusEffects = character.statusEffects.Count;
	}

	public void SetBars()
	{
		// The slider values come from the stat's CurrentPercentage, and AP is drawn only for
		// heroes.
		hpBar.value = (float)character.GetStat(Stats.maxHP).CurrentPercentage();

		if (character.type == CombatantType.Hero)
		{
			apBar.value = (float)character.GetStat(Stats.maxAP).CurrentPercentage();
		}
	}

	public void SetGuageToItem()
	{ actionGuage.sprite = itemGuageImage; }

	public void SetGuageToSkill()
	{ actionGuage.sprite = skillGuageImage; }

	public void SetGuageToAttack()
	{ actionGuage.sprite = attackGuageImage; }

	public void SetGuageToDefend()
	{ actionGuage.sprite = defendGuageImage; }

	/// <summary>
	/// Fills the panel for the hero's stances. The current stance's image gets a
	/// name-and-description tooltip.
	/// </summary>
	public void ShowStancePanel()
	{
		CustomFunctions.ShowObject(stancePanel, .25F);
		infoButton.sprite = close;
		stancePanelOpen = true;

		StanceData stanceData = GM.exploreManager.GetStance(character.ConvertToHero().currentBattleStance);
		int currentStance = stanceData.stanceID;
		currentStanceImage.sprite = stanceData.stanceImage;
		GM.tooltipPopup.tooltips[currentStanceImage.name] = "<size=22>" + stanceData.displayName + " </size>\n" + stanceData.desc;

		// availableStanceImages is indexed by stance id, so it must have an entry for every id in
		// battleStances. Unlocked stances get their image, a tooltip with the change bonus and a
		// clickable button, except the current stance, which stays unclickable. Locked stances
		// show the locked sprite and a "Locked" tooltip.
		foreach (Stance stance in character.ConvertToHero().battleStances)
		{
			if (stance.unlocked)
			{
				stanceData = GM.exploreManager.GetStance(stance.id);
				availableStanceImages[stance.id].sprite = stanceData.stanceImage;
				GM.tooltipPopup.tooltips[availableStanceImages[stance.id].name] = "<size=22>" + stanceData.displayName + "</size>\n" + stanceData.desc + "\n\n<b>Change Bonus</b>: " + stanceData.changeEffect;

				if (stance.id != currentStance)
				{
					availableStanceImages[stance.id].GetComponent<Button>().interactable = true;
				}
				else
				{
					availableStanceImages[stance.id].GetComponent<Button>().interactable = false;
				}
			}
			else
			{
				availableStanceImages[stance.id].sprite = locked;
				GM.tooltipPopup.tooltips[availableStanceImages[stance.id].name] = "Locked";
				availableStanceImages[stance.id].GetComponent<Button>().interactable = false;
			}
		}
	}

	public void SplashDamage(double damage)
	{
		GameObject effect = GenerateEffectPrefab();
		Fade fade = effect.GetComponent<Fade>();
		fade.fadingText.text = damage.ToString("F0");
		fade.StartFade(GM, false, "splash", 0.1F);
	}

	/// <summary>
	/// Uses the "dead" fade style with the status icon, then refreshes the status icons because the
	/// trigger may have changed the list.
	/// </summary>
	public void StatusTrigger(StatusEffects effect)
	{
		GameObject effectPrefab = GenerateEffectPrefab();
		Fade fade = effectPrefab.GetComponent<Fade>();
		fade.fadingText.text = "";
		fade.StartFade(GM, true, "dead", 0.1F);
		effectPrefab.GetComponent<Image>().sprite = Resources.Load<Sprite>("Icons/Status/" + effect.ToString());

		SetStatus();
	}

	public void StatusResist(StatusEffects effect)
	{
		GameObject effectPrefab = GenerateEffectPrefab();
		Fade fade = effectPrefab.GetComponent<Fade>();
		fade.fadingText.text = "RESISTED!";
		// A resisted status reuses the "dead" style with "RESISTED!" and the status icon, and
		// leaves the status icons untouched.
		fade.StartFade(GM, true, "dead", 0.1F);
		effectPrefab.GetComponent<Image>().sprite = Resources.Load<Sprite>("Icons/Status/" + effect.ToString());
	}

	/// <summary>
	/// Closes the stance panel, moves to the heroes tab, selects this slot's hero and opens that
	/// hero's overview.
	/// </summary>
	public void SwitchToHeroDetails()
	{
		HideStancePanel();
		GM.ChangeTabs(GM.heroesGroup);
		GM.heroManager.selectedHero = character.ConvertToHero();
		GM.heroManager.SwitchHeroDetailsPanel("overview");
		GM.heroManager.UpdateHeroDetails();
	}

	public void TalentTrigger(int talentID)
	{
		GameObject effect = GenerateEffectPrefab();
		Fade fade = effect.GetComponent<Fade>();
		fade.fadingText.text = "";
		fade.StartFade(GM, true, "skill", 0.1F);
		fade.floatUp = true;
		effect.GetComponent<Image>().sprite = Resources.Load<Sprite>("Icons/Talents/" + talentID.ToString());
	}

	/// <summary>
	/// Treats the character as an enemy and makes it the combat-wide target.
	/// </summary>
	public void Targeted()
	{
		targetedImage.gameObject.SetActive(true);
		character.ConvertToEnemy().targeted = true;
		GM.combat.currentTargetedEnemy = character.ConvertToEnemy();
	}

	/// <summary>
	/// Only living enemies can be targeted. The slot group that gets cleared depends on the active
	/// event: enemy slots for normal fights and boss slots for bosses. Other event types clear
	/// nothing before targeting.
	/// </summary>
	public void TargetMe()
	{
		if (character.type == CombatantType.Enemy && character.status != CombatStatus.dead)
		{
			if (GM.exploreManager.activeEvent.eventType == EventType.enemies)
			{
				foreach (BattleSlot slot in GM.exploreUI.enemyBattleSlots)
				{
					slot.Untargeted();
				}
			}
			else if (GM.exploreManager.activeEvent.eventType == EventType.boss)
			{
				foreach (BattleSlot slot in GM.exploreUI.bossBattleSlots)
				{
					slot.Untargeted();
				}
			}
			// Must come after the loop, because each Untargeted call sets the combat-wide target
			// to null.
			Targeted();
		}
	}

	public void Thorns()
	{
		GameObject effect = GenerateEffectPrefab();
		Fade fade = effect.GetComponent<Fade>();
		fade.fadingText.text = "";
		fade.StartFade(GM, true, "thorns", 0.1F);
	}

	/// <summary>
	/// Opening this panel first closes any other hero slot's open panel. A second click closes this
	/// one.
	/// </summary>
	public void ToggleStancePanel()
	{
		if (!stancePanelOpen)
		{
			foreach (BattleSlot slot in GM.exploreUI.heroBattleSlots)
			{
				if (slot.stancePanelOpen)
				{ slot.HideStancePanel(); }
			}

			ShowStancePanel();
		}
		else
		{
			HideStancePanel();
		}
	}

	/// <summary>
	/// Clears the marker and flag, and sets GM.combat.currentTargetedEnemy to null even when
	/// another enemy held it.
	/// </summary>
	public void Untargeted()
	{
		if (character == null)
		{ return; }
		targetedImage.gameObject.SetActive(false);

		character.ConvertToEnemy().targeted = false;
		GM.combat.currentTargetedEnemy = null;
	}

	/// <summary>
	/// The gauge fills as the active countdown runs down. An item delay takes priority, then an
	/// action delay, then the battle timer. For example, actionDelay 1.5 of actionDelayMax 3 gives
	/// a fill of 0.5, and curBattleTimer 2 of battleTimer 8 gives 0.75. Outside combat the gauge is
	/// empty.
	/// </summary>
	public void UpdateActionGuage()
	{
		if (combat.inCombat)
		{
			if (character.useItemDelay > 0)
			{
				actionGuage.fillAmount = 1.0F - (character.useItemDelay / character.useItemDelayMax);
			}
			else if (character.actionDelay > 0)
			{
				actionGuage.fillAmount = 1.0F - (character.actionDelay / character.actionDelayMax);
			}
			else
			{
				actionGuage.fillAmount = 1.0F - (character.curBattleTimer / character.battleTimer);
			}
		}
		else
		{
			actionGuage.fillAmount = 0;
		}
	}

	/// <summary>
	/// Works like SetStatus for buffs: up to three icons with overflow text. Each shown icon gets
	/// an up arrow when modAmount is above 1 and a down arrow otherwise, so an additive buff of
	/// exactly 1 shows a down arrow.
	/// </summary>
	public void UpdateBuff()
	{
		if (numberOfBuffs != character.buffs.Count)
		{
			int i = 0;
			foreach (Buff buff in character.buffs)
			{
				if (i <= 2)
				{
					CustomFunctions.ShowObject(buffImage[i].gameObject);
					buffImage[i].sprite = CustomFunctions.GetGlobalModIcon(character.buffs[i].buff);

					if (buff.modAmount > 1)
					{
						CustomFunctions.ShowObject(buffUpArrows[i].gameObject);
						CustomFunctions.HideObject(buffDownArrows[i].gameObject);
					}
					else
					{
						CustomFunctions.HideObject(buffUpArrows[i].gameObject);
						CustomFunctions.ShowObject(buffDownArrows[i].gameObject);
					}
				}
				i++;
			}
			for (; i <= 2; i++)
			{
				CustomFunctions.HideObject(buffImage[i].gameObject);
			}
			int buffCount = character.buffs.Count;
			if (buffCount > 3)
			{
				extraBuffText.text = "+" + (buffCount - 3).ToString("n0");
			}
			else
			{
				extraBuffText.text = "";
			}
		}
		numberOfBuffs = character.buffs.Count;
	}

	/// <summary>
	/// Heroes only: shows the revive countdown while rezTimer is positive and blanks the text
	/// otherwise.
	/// </summary>
	public void UpdateRezTimer()
	{
		if (character.type == CombatantType.Hero)
		{
			if (character.rezTimer > 0)
			{
				timerText.text = DisplayConversions.FormatTimeShort(character.rezTimer);
			}
			else
			{
				timerText.text = "";
			}
		}
	}

	public void UseItem(ItemData data)
	{
		GameObject effect = GenerateEffectPrefab();
		Fade fade = effect.GetComponent<Fade>();
		fade.fadingText.text = data.name;
		fade.StartFade(GM, true, "skill", 0.1F);
		effect.GetComponent<Image>().sprite = data.image;

		SetGuageToAttack();
	}
}
