/*
 * Fills and refreshes the explore battle screen's hero, enemy, boss and combat-helper slots, and
 * sends each combat effect to the slot showing that character. The populate methods walk the
 * active battle's enemies or the explore party, write each character's position into its
 * battleSlot field and load the matching BattleSlot. The effect methods later read that index
 * back, so a character's populate call must run before any effect for it. Routing checks for a
 * hero first, then a normal enemy, and sends every other character to the boss slots.
 * SetUpOnStartUp has to run before PopulateCombatHelpers, because it fills the combatHelpers field
 * that method reads.
 */
using UnityEngine;

public class ExploreUI : MonoBehaviour
{
    #region //Variables 
    public Transform exploreHeroesBox;
    public Transform monsterEventPanel;
    public GameManager GM;
    public TooltipPopup toolTipPopup;
    public Inventory inventoryScript;
    /// <summary>
    /// Each of these three arrays is indexed by a character's battleSlot value, so positions must
    /// match the order the populate methods use.
    /// </summary>
    public BattleSlot[] heroBattleSlots;
    public BattleSlot[] enemyBattleSlots;
    public BattleSlot[] bossBattleSlots;
    public GameFeature combatHelpers;
    public CombatHelperSlot[] combatHelperSlots;
    public Transform combatHelpersPanel;

    /// <summary>
    /// Attack image used when a hero has no weapon or the weapon's id is not above zero.
    /// </summary>
    public Sprite noWeaponFist;
    #endregion
    #region //UI Functions 
    //Populated the enemies list and their status's during a monster battle event.
    public void PopulateEnemies()
    {
        int i = 0;
        foreach(Enemy x in GM.exploreManager.activeEvent.battle.battleEnemies)
        {            
            // The effect methods below use this index to find this enemy's slot.
            x.battleSlot = i;
            enemyBattleSlots[i].AddCharacter(x);

            enemyBattleSlots[i].SetGuageToAttack();
            i++;
        }

        //clear the rest of the slots
        for (; i < 7; i++)
        {
            // Empties every slot from the first unused one through index 6, which needs at least
            // seven enemy slots. With three enemies, slots 3 to 6 are cleared. Each tooltip is
            // keyed by the slot's info button name.
            enemyBattleSlots[i].ClearBattleSlot();
            toolTipPopup.tooltips[enemyBattleSlots[i].infoButton.name] = "";
        }
    }

    public void PopulateMiniBoss()
    {        
        int i = 0;
        foreach (Enemy x in GM.exploreManager.activeEvent.battle.battleEnemies)
        {
            x.battleSlot = i;
            bossBattleSlots[i].gameObject.SetActive(true);
            bossBattleSlots[i].AddCharacter(x);
            
            bossBattleSlots[i].SetGuageToAttack();
            i++;
        }

        // Slots 1 and 2 are emptied after the loop, so slot 0 is the only boss slot left holding a
        // character.
        bossBattleSlots[1].ClearBattleSlot();
        bossBattleSlots[2].ClearBattleSlot();
    }

    /// <summary>
    /// Unlike the other populate methods, this one leaves boss slots past the last enemy as they
    /// were.
    /// </summary>
    public void PopulateBosses()
    {
        int i = 0;
        foreach (Enemy x in GM.exploreManager.activeEvent.battle.battleEnemies)
        {
            x.battleSlot = i;
            bossBattleSlots[i].gameObject.SetActive(true);
            bossBattleSlots[i].AddCharacter(x);

            bossBattleSlots[i].SetGuageToAttack();
            i++;
        }
    }

    public void SetUpOnStartUp()
    {
        // Cached here because PopulateCombatHelpers reads its unlocked flag and its level.
        combatHelpers = GM.player.GetFeature(Feature.combatHelpers);
    }

    public void PopulateCombatHelpers()
    {
        // When the feature is locked, the whole panel is hidden and no slots are touched.
        if (combatHelpers.unlocked == false)
        {
            combatHelpersPanel.gameObject.SetActive(false);
            return;
        }

        combatHelpersPanel.gameObject.SetActive(true);
        int i = 0;
        //load the actual slots
        foreach(Character x in GM.player.combatHelpers)
        {
            
            // Clearing before loading keeps nothing from an earlier battle in the slot.
            combatHelperSlots[i].ClearSlot();
            combatHelperSlots[i].gameObject.SetActive(true);
            combatHelperSlots[i].LoadSlot(x);
            i++;
        }

        //clear the other slots left over
        for(; i < combatHelpers.level; i++)
        {
            // At most four helper slots exist, so filling stops at index 4 even for higher levels.
            // With level 2 and one helper, slot 1 is shown empty and slots 2 and 3 are hidden by
            // the next loop.
            if(i == 4)
            {
                return;
            }
            combatHelperSlots[i].gameObject.SetActive(true);
            combatHelperSlots[i].ClearSlot();
        }

        for(; i < 4; i++)
        {
            // Slots above the feature level stay hidden.
            combatHelperSlots[i].gameObject.SetActive(false);
        }


    }

    //Populated the hero list and their status's 
    public void PopulateHeroSlots()
    {
        // Only the party assigned to exploring fills the hero slots, up to five of them.
        Party p = GM.heroManager.GetParty(Activities.explore);
        int i = 0;
        foreach (Hero x in p.heroes)
        {
            x.battleSlot = i;
            heroBattleSlots[i].gameObject.SetActive(true);
            heroBattleSlots[i].AddCharacter(x);
            heroBattleSlots[i].SetGuageToAttack();           

            //grab the image of the equipped weapon to new slot
            if (x.equipWeapon != null)
            {
                // A positive id is looked up in the inventory for its image. A zero or negative id
                // falls back to the fist sprite, as does a null weapon.
                if(x.equipWeapon.id > 0)
                {                   
                    heroBattleSlots[i].attackImage = inventoryScript.GetItemData(x.equipWeapon.id).image;                  
                }
                else
                {
                    heroBattleSlots[i].attackImage = noWeaponFist;
                }
            }
            else
            {
                heroBattleSlots[i].attackImage = noWeaponFist;               
            }

            i++;
        }
        //clear the rest of the slots
        for (; i < 5; i++)
        {
            heroBattleSlots[i].ClearBattleSlot();
            // Hero slot tooltips are keyed by the slot's own object name, while enemy slots use
            // their info button name.
            toolTipPopup.tooltips[heroBattleSlots[i].name] = ""; 
            heroBattleSlots[i].gameObject.SetActive(false);
        }

        //Do the combat helpers too if there are any
        PopulateCombatHelpers();
    }

    public void UpdateAllEnemies()
    {
        foreach (BattleSlot x in enemyBattleSlots)
        {
            x.UpdateSlot();
        }
    }

    public void UpdateAllBosses()
    {
        foreach (BattleSlot x in bossBattleSlots)
        {
            x.UpdateSlot();
        }
    }
    //Updates the health, level, etc. bars of all the members of that slot
    public void UpdateAllHeroes()
    {
        foreach (BattleSlot x in heroBattleSlots)
        {
            // Empty hero slots are skipped. The enemy and boss update methods refresh every slot
            // without this check.
            if (x.character != null)
            {
                x.UpdateSlot();
            }
        }
    }

    public BattleSlot[] GetEnemyBattleSlots()
    {
        // Only an event of type enemies uses the normal enemy slots. Every other event type
        // returns the boss slots.
        if (GM.exploreManager.activeEvent.eventType == EventType.enemies)
        {            
            return enemyBattleSlots;
        }
        else
        {           
            return bossBattleSlots;
        }
    }
    
    public void UpdateAttackSprite(Hero hero)
    {
        // Looks the image up straight from the equipped weapon's id, with no fist fallback, so the
        // hero needs a weapon with an id the inventory knows.
        heroBattleSlots[hero.battleSlot].attackImage = inventoryScript.GetItemData(hero.equipWeapon.id).image;
    }

    public void UpdateMiniBoss()
    {
        // Slot 0 is where PopulateMiniBoss leaves the mini boss.
        bossBattleSlots[0].UpdateSlot();
    }

    #region //Battle Effects 
    //Flash the character when they are hit by an attack. 
    public void DamageCharacter(Character character, double damage, bool crit = false)
    {
        // A crit plays Crit and anything else plays Damaged. Both cases use the same hero, normal
        // enemy, boss routing.
        if (crit)
        {
            if (character.type == CombatantType.Hero)
            {
                heroBattleSlots[character.battleSlot].Crit(damage);
                return;
            }
            else if (character.enemyType == EnemyType.normal)
            {
                enemyBattleSlots[character.battleSlot].Crit(damage);
                return;
            }

            // Any non-hero whose enemy type is not normal ends up here.
            bossBattleSlots[character.battleSlot].Crit(damage);
            return;
        }
        else
        {
            if (character.type == CombatantType.Hero)
            {
                heroBattleSlots[character.battleSlot].Damaged(damage);
                return;
            }
            else if (character.enemyType == EnemyType.normal)
            {
                enemyBattleSlots[character.battleSlot].Damaged(damage);
                return;
            }

            bossBattleSlots[character.battleSlot].Damaged(damage);
            return;
        }
       
       
    }

    //Show the miss effect on the character when they miss. 
    public void Missed(Character character)
    {
        if(character.type == CombatantType.Hero)
        {
            // The miss effect plays on the slot of the character passed in.
            heroBattleSlots[character.battleSlot].Missed();
            return;
        }
        if (character.enemyType == EnemyType.normal)
        {
            enemyBattleSlots[character.battleSlot].Missed();
            return;
        }
        bossBattleSlots[character.battleSlot].Missed();
    }
    /// <summary>
    /// Shows the thorns effect on the character's slot, routed the same way as the other effects.
    /// </summary>
    public void Thorns(Character character)
    {
        if (character.type == CombatantType.Hero)
        {
            heroBattleSlots[character.battleSlot].Thorns();
            return;
        }
        if (character.enemyType == EnemyType.normal)
        {
            enemyBattleSlots[character.battleSlot].Thorns();
            return;
        }
        bossBattleSlots[character.battleSlot].Thorns();
    }

    //Have the character do the healing effect. 
    public void HealCharacter(Character character, double amount)
    {
        if (character.type == CombatantType.Hero)
        {
            // The amount is passed through so the slot can show how much was healed.
            heroBattleSlots[character.battleSlot].Healed(amount);
            return;
        }
        if (character.enemyType == EnemyType.normal)
        {
            enemyBattleSlots[character.battleSlot].Healed(amount);
            return;
        }
        bossBattleSlots[character.battleSlot].Healed(amount);
    }

    //Have the character do an AP restore effect 
    public void RestoreCharacterAP(Character character, double amount)
    {
        if (character.type == CombatantType.Hero)
        {
            // The amount is passed through for the slot to display.
            heroBattleSlots[character.battleSlot].RestoreAP(amount);
            return;
        }
        if (character.enemyType == EnemyType.normal)
        {
            enemyBattleSlots[character.battleSlot].RestoreAP(amount);
            return;
        }
        bossBattleSlots[character.battleSlot].RestoreAP(amount);
    }


    /// <summary>
    /// Uses one if/else chain instead of early returns, but the routing matches the other effect
    /// methods.
    /// </summary>
    public void CanxCharacter(Character character)
    {
        if (character.type == CombatantType.Hero)
        {
            heroBattleSlots[character.battleSlot].Canx();
        }
        else if (character.enemyType == EnemyType.normal)
        {
            enemyBattleSlots[character.battleSlot].Canx();
        }
        else
        {
            bossBattleSlots[character.battleSlot].Canx();
        }
    }
    //Some sort of effect to show a character has been delayed in his action
    public void DelayCharacter(Character character, float duration)
    {
        if (character.type == CombatantType.Hero)
        {
            // The duration is handed to the slot unchanged.
            heroBattleSlots[character.battleSlot].Delayed(duration);
        }
        else if (character.enemyType == EnemyType.normal)
        {
            enemyBattleSlots[character.battleSlot].Delayed(duration);
        }
        else
        {
            bossBattleSlots[character.battleSlot].Delayed(duration);
        }
    }

    #endregion
    //Reset all hero battle slots here
    public void ResetAllGuagesToAttack()
    {
        // Runs over every hero slot, including empty or hidden ones.
        foreach(BattleSlot x in heroBattleSlots)
        {
            x.SetGuageToAttack();
        }
    }
    public void ResetHeroActionGuages()
    {
        foreach (BattleSlot x in heroBattleSlots)
        {
            // Resets the action gauge on every hero slot, whether filled or not.
            x.ResetActionGuage();
        }
    }
    #endregion

}
