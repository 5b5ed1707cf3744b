/*
 * Shows one combat helper (an animal, medical tent or turret) in a battle slot. LoadSlot picks the
 * avatar and attack sprites by helper type and level, copies this slot's index onto the character,
 * then calls UpdateDetails to set the bar, gauge and tooltip. Attack, Damaged and Dead each clone
 * effectPrefab under this slot and hand it to Fade. Dead ends in ClearSlot, after which
 * UpdateDetails and Attack return early because combatHelper is null.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CombatHelperSlot : MonoBehaviour
{
    public GameManager GM;
    public Character combatHelper;

    public Image helperAvatar;
    public Slider hpBar;
    public Image actionGuage;
    public int battleSlot;

    public GameObject effectPrefab;

    public Sprite attackImage;

    public void LoadSlot(Character loadedChar)
    {
        
        combatHelper = loadedChar;
        hpBar.gameObject.SetActive(true);
        helperAvatar.color = Color.white;
        if (combatHelper.type == CombatantType.Animal)
        {
            helperAvatar.sprite = Resources.Load<Sprite>("Icons/Summons/Animal/" + combatHelper.ConvertToAnimal().level);
            // Levels 1 and 4 share the plain attack sprite; any other level appends its number, so
            // level 2 loads "Icons/Summons/Animal/attack2".
            if(combatHelper.ConvertToAnimal().level == 1 || combatHelper.ConvertToAnimal().level == 4)
            {
                attackImage = Resources.Load<Sprite>("Icons/Summons/Animal/attack");
            }
            else
            {
                attackImage = Resources.Load<Sprite>("Icons/Summons/Animal/attack" + combatHelper.ConvertToAnimal().level);
            }
            
        }
        else if(combatHelper.type == CombatantType.MedicTent)
        {
            helperAvatar.sprite = Resources.Load<Sprite>("Icons/Skills/110");
            attackImage = Resources.Load<Sprite>("Icons/UI/heart");
        }
        else if(combatHelper.type == CombatantType.Turret)
        {
            helperAvatar.sprite = Resources.Load<Sprite>("Icons/Summons/Turret/" + combatHelper.ConvertToTurret().level);
            attackImage = Resources.Load<Sprite>("Icons/Summons/Turret/bullet");
        }
        // Copies this slot's index onto the loaded character.
        loadedChar.battleSlot = battleSlot;
        UpdateDetails();
    }

    public void UpdateDetails()
    {
        if(combatHelper == null)
        {
            return;
        }
        if(combatHelper.type == CombatantType.Animal)
        {
            Stat HP = combatHelper.GetStat(Stats.maxHP);
            // Fraction of loyalty left; for example, 30 left of 120 sets the bar to 0.25.
            hpBar.value = (float)(HP.amountLeft / HP.calculatedValue);
            // The gauge fills as curBattleTimer falls: 1 of a 4-second timer remaining gives 1 -
            // 0.25 = 0.75.
            actionGuage.fillAmount = 1 - (combatHelper.curBattleTimer / combatHelper.battleTimer);
            GM.tooltipPopup.tooltips[this.name] = combatHelper.name + "\nLoyalty Remaining: " + HP.amountLeft.ToString("n0") + "/" + HP.calculatedValue.ToString("n0") + "\nCombat Power: " + combatHelper.GetStat(Stats.attack).calculatedValue.ToString("n0");
        }
        else if(combatHelper.type == CombatantType.MedicTent)
        {
            MedicalTent combatHelperTent = combatHelper.ConvertToMedicalTent();
            // Casting before dividing keeps the result fractional even when both counts are
            // integers: 3 of 4 uses gives 0.75.
            hpBar.value = (float)combatHelperTent.usesLeft / combatHelperTent.maxUses;
            GM.tooltipPopup.tooltips[this.name] = "Healing Power: " + combatHelperTent.conversionStrength.ToString("n2") + "\nUses: " + combatHelperTent.usesLeft.ToString() + "/" + combatHelperTent.maxUses.ToString();
        }
        else if(combatHelper.type == CombatantType.Turret)
        {
            Turret turret = combatHelper.ConvertToTurret();
            // For turrets, the bar tracks rounds left in the current salvo, not remaining salvos.
            hpBar.value = (float)turret.roundsLeft / turret.roundsPerSalvo;
            GM.tooltipPopup.tooltips[this.name] = turret.name + "\nSalvos Remaining: " + turret.salvosLeft.ToString() + "\nRounds per Salvo: " + turret.roundsPerSalvo.ToString();
            float maxTimer;
            // A full salvo means the next wait is the gap between salvos; otherwise the turret is
            // mid-salvo and waits the gap between rounds.
            if(turret.roundsLeft == turret.roundsPerSalvo)
            {
                maxTimer = turret.delayBetweenSalvos;
            }
            else
            {
                maxTimer = turret.delayBetweenRounds;

            }

            // For example, 0.5 seconds left of a 2-second delay fills the gauge to 0.75.
            actionGuage.fillAmount = 1 - (turret.timeUntilNextAction / maxTimer);
        }
    }

    public void Attack()
    {
        if(combatHelper == null)
        {
            return;
        }
        GameObject clonedPrefab = GenerateEffectPrefab();
        Fade fadingAttack = clonedPrefab.GetComponent<Fade>();
        fadingAttack.fadingText.text = "";
        fadingAttack.StartFade(GM, true, "attack", 0f, 1.5f);
        clonedPrefab.GetComponent<Image>().sprite = attackImage;
        // Turret shots float left, starting 75 units left of centre with a few units of random
        // jitter, so rapid rounds don't draw on top of each other.
        if(combatHelper.type == CombatantType.Turret)
        {
            fadingAttack.floatLeft = true;
            float randX = Random.Range(-5f, 5f);
            float randY = Random.Range(-3f, 3f);
            fadingAttack.ModifyObjectPosition(fadingAttack.FadingImage.gameObject, -75 + randX, 0 + randY);
        }
    }

    public void Damaged(double damage)
    {
        GameObject clonedPrefab = GenerateEffectPrefab();
        Fade fadingDamage = clonedPrefab.GetComponent<Fade>();
        // "F0" rounds to a whole number, so 12.6 damage shows as "13".
        fadingDamage.fadingText.text = damage.ToString("F0");
        fadingDamage.StartFade(GM, false, "hit", 0.1f, 1.5f);
    }

    public void Dead()
    {
        GameObject clonedPrefab = GenerateEffectPrefab();
        Fade fadingDied = clonedPrefab.GetComponent<Fade>();
        fadingDied.fadingText.text = "";
        fadingDied.StartFade(GM, true, "dead", 0.1f, 1.5f);
        ClearSlot();
    }

    public GameObject GenerateEffectPrefab()
    {
        // Because SetParent is called with worldPositionStays false, this becomes the clone's
        // local position under the slot.
        Vector3 startingFadingPOS = new Vector3(0, 0, 1);
        GameObject prefabFade = Instantiate(effectPrefab, startingFadingPOS, Quaternion.identity);
        prefabFade.transform.SetParent(this.transform, false);
        return prefabFade;
    }

    public void ClearSlot()
    {
        combatHelper = null;
        hpBar.gameObject.SetActive(false);
        helperAvatar.color = Color.clear;
        actionGuage.fillAmount = 0;
        // The tooltip entry is blanked rather than removed, so the key stays in the dictionary.
        GM.tooltipPopup.tooltips[this.name] = "";
    }
}
