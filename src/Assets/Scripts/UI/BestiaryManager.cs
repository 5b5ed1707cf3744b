/*
 * Drives the bestiary screens through three stages. LoadBeastiaryPanel opens the panel and hides
 * every enemy slot. LoadFamily fills the slots with one family's enemies and the player's kill
 * count for each. LoadBeastiaryDetails fills the detail panel for one enemy with its skills,
 * rewards, drops, special properties, stat multipliers, combat metrics and one location tooltip
 * per map type, each built by GetMapList. Tooltip text goes into GM.tooltipPopup.tooltips keyed by
 * each Image's GameObject name, so those names must differ from one another. Start must run before
 * the list methods, because they use the slot array it collects.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class BestiaryManager : MonoBehaviour
{
    /// <summary>
    /// Shared hub through which every database, the player record, combat data, inventory data and
    /// the tooltip dictionary are reached.
    /// </summary>
    public GameManager GM;

    public GameObject beastiaryPanel;

    [Header("Beastiary")]
    public Transform enemyPanel;                    // enemy beastiary panel
    /// <summary>
    /// Replaced in Start with the BeastiarySlot components under enemyPanel, so whatever the
    /// inspector assigns here is overwritten.
    /// </summary>
    public BeastiarySlot[] beastiarySlots;          // array of enemy entries
    public TextMeshProUGUI selectEnemyText;         // enemy's name
    /// <summary>
    /// Family list scroll content; its world y is reset to 0 whenever the panel opens.
    /// </summary>
    public Transform familyContent;
    public Transform enemyContent;

    [Header("Beastiary Details")]
    public GameObject beastiaryDetailsPanel;        // the details panel for the entry
    public Image beastiaryEnemyImage;                   // Image shown on the detail panel
    public TextMeshProUGUI beastiaryEnemyDescription;   // enemy default description text

    [Header("Special Properties Box")]
    public Image[] propertyImage;
    /// <summary>
    /// Filled with each property value times 100 at no decimals, so 0.25 becomes "25%".
    /// </summary>
    public TextMeshProUGUI[] propertyChance;            // Species property percentage of appearing

    [Header("Stats Box")]
    public TextMeshProUGUI[] statRanges;            // multipliers the enemy receives in their stats when generated

    [Header("Reward Box")]
    public TextMeshProUGUI mulletRange;             // Multiplier of mullets given
    public TextMeshProUGUI XpRange;                 // Multiplier of Xp given

    [Header("Material Boxes")]
    public Transform[] materialBox;                 // container of the material item image and chance
    public Image[] materialImage;                   // the item each species drops
    public TextMeshProUGUI[] materialChance;        // The percentage chance the item drops

    [Header("Skill Box Grid")]
    public Image[] skillImage;                      // the image for the skill
    public TextMeshProUGUI[] skillName;             // the name of the skill
    public TextMeshProUGUI[] skillDescription;      // the fluff text for the skill
    public TextMeshProUGUI killStatsText;           // text box to hold the enemy's combat statistics

    [Header("Maps Found Images")]
    public Image overworldImage;                      // image of the overworld map icon
    public Image dungeonImage;                        // image of the dungeon map icon
    public Image secretImage;                         // image of the secret map icon
    public Image tunnelImage;                         // image of the tunnel map icon
    public Image infinityImage;                       // image of the infinity portal icon

    public void Start()
    {
        // Unity's parameterless GetComponentsInChildren skips inactive objects, so only slots
        // active at startup are collected, in hierarchy order; that order decides which slot shows
        // which enemy.
        beastiarySlots = enemyPanel.GetComponentsInChildren<BeastiarySlot>();
    }

    /// <summary>
    /// Builds "level - name" strings, such as "3 - Caves" for mapLevel 3 and mapName "Caves", for
    /// maps of one type whose HasEnemy matches the enemy's id and type. For the first four types
    /// the matching Map from mapDB must also be unlocked. The result is empty when nothing matches.
    /// </summary>
    public List<string> GetMapList(MapType mapType, EnemyData enemy)
    {
        List<string> returnList = new List<string>();

        // A MapType with no case here falls through and returns an empty list.
        switch (mapType)
        {
            case MapType.overworld:
                foreach (MapData map in GM.exploreManager.areaData)
                {
                    Map holderMap = GM.mapDB.FindAreaMap(map.mapLevel);

                    if (!holderMap.unlocked)
                        break;

                    if (map.HasEnemy(enemy.id, enemy.enemyType))
                        returnList.Add(map.mapLevel.ToString() + " - " + map.mapName);
                }
                break;

            case MapType.dungeon:
                foreach (MapData map in GM.exploreManager.dungeonData)
                {
                    Map holderMap = GM.mapDB.FindDungeonMap(map.mapLevel);

                    if (holderMap.unlocked && map.HasEnemy(enemy.id, enemy.enemyType))
                        returnList.Add(map.mapLevel.ToString() + " - " + map.mapName);
                }
                break;

            case MapType.hidden:
                foreach (MapData map in GM.exploreManager.hiddenData)
                {
                    Map holderMap = GM.mapDB.FindHiddenMap(map.mapLevel);

                    if (holderMap.unlocked && map.HasEnemy(enemy.id, enemy.enemyType))
                        returnList.Add(map.mapLevel.ToString() + " - " + map.mapName);
                }
                break;

            case MapType.tunnel:
                foreach (MapData map in GM.exploreManager.tunnelData)
                {
                    Map holderMap = GM.mapDB.FindTunnelMap(map.mapLevel);

                    if (holderMap.unlocked && map.HasEnemy(enemy.id, enemy.enemyType))
                        returnList.Add(map.mapLevel.ToString() + " - " + map.mapName);
                }
                break;

            // Infinity portal maps are checked only with HasEnemy, with no mapDB lookup or unlock
            // test.
            case MapType.infinityPortal:
                foreach (MapData map in GM.exploreManager.infinityPortalData)
                {
                    if (map.HasEnemy(enemy.id, enemy.enemyType))
                        returnList.Add(map.mapLevel.ToString() + " - " + map.mapName);
                }
                break;
        }


        return returnList;
    }

    public void LoadBeastiaryPanel()
    {
        CustomFunctions.ShowObject(beastiaryPanel, 0.5f);

        // hide all slots
        foreach (BeastiarySlot slot in beastiarySlots)
        {
            // Slots stay hidden until LoadFamily fills them for a chosen family.
            slot.gameObject.SetActive(false);
        }

        // Sets both scroll contents back to a world y of 0, so a reopened panel does not keep the
        // previous scroll position.
        Vector3 pos = enemyContent.position;
        pos.y = 0;
        enemyContent.position = pos;

        pos = familyContent.position;
        pos.y = 0;
        familyContent.position = pos;
    }

    public void HideBeastiaryPanel()
    {
        CustomFunctions.HideObject(beastiaryPanel, 0.5f);
    }

    public void LoadFamily(string familyID)
    {
        // Resets the enemy list position so a newly chosen family does not open at the previous
        // family's scroll offset.
        Vector3 pos = enemyContent.position;
        pos.y = 0;
        enemyContent.position = pos;

        EnemyFamily searchFamily;
        // Maps the family name string to the enum by comparing it with each member's ToString. Any
        // string not listed, including a misspelling, ends in the final else and selects Undead.
        if (familyID == EnemyFamily.Barfy.ToString())
            searchFamily = EnemyFamily.Barfy;
        else if (familyID == EnemyFamily.Beast.ToString())
            searchFamily = EnemyFamily.Beast;
        else if (familyID == EnemyFamily.Demon.ToString())
            searchFamily = EnemyFamily.Demon;
        else if (familyID == EnemyFamily.Dragon.ToString())
            searchFamily = EnemyFamily.Dragon;
        else if (familyID == EnemyFamily.Elemental.ToString())
            searchFamily = EnemyFamily.Elemental;
        else if (familyID == EnemyFamily.Humanoid.ToString())
            searchFamily = EnemyFamily.Humanoid;
        else if (familyID == EnemyFamily.Mech.ToString())
            searchFamily = EnemyFamily.Mech;
        else if (familyID == EnemyFamily.Mystical.ToString())
            searchFamily = EnemyFamily.Mystical;
        else if (familyID == EnemyFamily.Slime.ToString())
            searchFamily = EnemyFamily.Slime;
        else
            searchFamily = EnemyFamily.Undead;

        // Enemies go into the slots in the order GetFamily returns them, one slot per enemy.
        EnemyData[] enemies = GM.enemyDB.GetFamily(searchFamily);
        int index = 0;
        foreach (EnemyData enemy in enemies)
        {
            if(beastiarySlots[index] == null)
            {
                return;
            }

            beastiarySlots[index].gameObject.SetActive(true);
            beastiarySlots[index].enemy = enemy;
            // No bestiary entry means the player has never met this enemy, so kills stay at 0.
            // Otherwise the metric value is cast to int, dropping any fraction.
            EnemyKillInfo holderInfo = GM.player.GetBeastiaryEntry(enemy.id, GM);
            int kills = 0;
            if (holderInfo != null)
            {
                kills = (int)holderInfo.metrics.GetMetricValue(MetricType.kills);
            }

            beastiarySlots[index].LoadSlot(kills);
            index++;
        }

        // Hides the slots left over from a larger family. With 3 enemies and 10 slots, slots 0 to
        // 2 show and slots 3 to 9 are hidden.
        int arrayLength = beastiarySlots.Length;
        for (; index < arrayLength; index++)
        {
            beastiarySlots[index].gameObject.SetActive(false);
        }
    }

    public void LoadBeastiaryDetails(EnemyData enemy)
    {
        CustomFunctions.ShowObject(beastiaryDetailsPanel, 0.5f);

        // set the enemy details
        beastiaryEnemyImage.sprite = Resources.Load<Sprite>("Enemies/" + enemy.id);
        selectEnemyText.text = enemy.name;
        beastiaryEnemyDescription.text = enemy.desc;


        // load skills
        int index = 0;
        // Each of the enemy's skills is looked up by id in combat data to get its icon, name and
        // description.
        foreach (Skill skill in enemy.skills)
        {
            SkillData holderData = GM.combat.GetSkillData(skill.id);

            skillImage[index].gameObject.SetActive(true);
            skillImage[index].sprite = holderData.icon;
            skillName[index].text = holderData.skillName;
            skillDescription[index].text = holderData.description;

            index++;
        }

        // Four skill rows exist; rows the enemy has no skill for are hidden.
        for (; index < 4; index++)
        {
            skillImage[index].gameObject.SetActive(false);
        }

        // load rewards
        mulletRange.text = enemy.baseMulletsReward.ToString("n2") + "x";
        XpRange.text = enemy.baseExpReward.ToString("n2") + "x";

        // set the material boxes
        index = 0;
        foreach (Drop drop in enemy.dropTable.drops)
        {
            ItemData holderData = GM.inventoryScript.GetItemData(drop.itemID);
            // A single throwaway Item is created only so its tooltip text can be built for the
            // drop icon.
            Item holderItem = new Item(holderData.id, 1);

            materialBox[index].gameObject.SetActive(true);
            materialImage[index].sprite = holderData.image;
            // dropChance is a fraction shown as a percent with one decimal, so 0.125 reads
            // "12.5%".
            materialChance[index].text = (drop.dropChance * 100).ToString("n1") + "%";
            // Writes the tooltip under the image object's name, replacing whatever the previous
            // enemy left there.
            GM.tooltipPopup.tooltips[materialImage[index].name] = holderItem.BuildItemTooltop(holderData, GM, false, false, false);

            index++;

            // Stops after six drops because only six material boxes exist; any further drops are
            // not shown.
            if (index >= 6)
                break;
        }

        for (; index < 6; index++)
        {
            materialBox[index].gameObject.SetActive(false);
        }


        // load special properties
        index = 0;
        foreach (SpecialProperty spr in enemy.specialProperties)
        {
            propertyImage[index].gameObject.SetActive(true);
            // Icon and tooltip text both come from the property's bonus type, while the percent
            // comes from its value.
            propertyImage[index].sprite = CustomFunctions.GetGlobalModIcon(spr.bonus);
            propertyChance[index].text = (spr.value * 100).ToString("n0") + "%";
            GM.tooltipPopup.tooltips[propertyImage[index].name] = CustomFunctions.GetGlobalModDescription(spr.bonus);

            index++;
        }

        for (; index < 6; index++)
        {
            propertyImage[index].gameObject.SetActive(false);
        }


        // load found maps
        List<string> idList;

        // Overworld Maps
        idList = GetMapList(MapType.overworld, enemy);
        // Joins the found maps into one tooltip, one per line. Two maps give the header followed
        // by "1 - Field\n" and "4 - Marsh\n".
        if (idList.Count > 0)
        {
            string mapString = enemy.name + " can be found in these overworlds:\n";
            foreach (string map in idList)
            {
                mapString += map + "\n";
            }
            GM.tooltipPopup.tooltips[overworldImage.name] = mapString;
        }
        else
            GM.tooltipPopup.tooltips[overworldImage.name] = "Found in no overworld maps that you've explored!";

        // Dungeon Maps
        idList = GetMapList(MapType.dungeon, enemy);
        // Same tooltip build for dungeons, keyed by the dungeon icon's name.
        if (idList.Count > 0)
        {
            string mapString = enemy.name + " can be found in these dungeons:\n";
            foreach (string map in idList)
            {
                mapString += map + "\n";
            }
            GM.tooltipPopup.tooltips[dungeonImage.name] = mapString;
        }
        else
            GM.tooltipPopup.tooltips[dungeonImage.name] = "Found in no dungeons that you've explored!";


        // Secret maps
        idList = GetMapList(MapType.hidden, enemy);
        // Same tooltip build for hidden maps, shown under the secret map icon.
        if (idList.Count > 0)
        {
            string mapString = enemy.name + " can be found in these secret areas:\n";
            foreach (string map in idList)
            {
                mapString += map + "\n";
            }
            GM.tooltipPopup.tooltips[secretImage.name] = mapString;
        }
        else
            GM.tooltipPopup.tooltips[secretImage.name] = "Found on no secret maps that you've explored!";

        // Tunnel maps
        idList = GetMapList(MapType.tunnel, enemy);
        // Same tooltip build for tunnels, with its own wording.
        if (idList.Count > 0)
        {
            string mapString = enemy.name + " was found in these tunnels:\n";
            foreach (string map in idList)
            {
                mapString += map + "\n";
            }
            GM.tooltipPopup.tooltips[tunnelImage.name] = mapString;
        }
        else
            GM.tooltipPopup.tooltips[tunnelImage.name] = "Found in no tunnels that you've explored!";

        // Infinity Portal maps
        idList = GetMapList(MapType.infinityPortal, enemy);
        // Same tooltip build for infinity portals, whose list has no unlock filter.
        if (idList.Count > 0)
        {
            string mapString = enemy.name + " can be found in these infinity portals:\n";
            foreach (string map in idList)
            {
                mapString += map + "\n";
            }
            GM.tooltipPopup.tooltips[infinityImage.name] = mapString;
        }
        else
            GM.tooltipPopup.tooltips[infinityImage.name] = "Found in no infinity portals that you've explored!";


        // load stat multipliers
        statRanges[0].text = enemy.maxHPmult.ToString("n2") + "x";
        statRanges[2].text = enemy.atkMult.ToString("n2") + "x";
        statRanges[3].text = enemy.intMult.ToString("n2") + "x";
        statRanges[4].text = enemy.defMult.ToString("n2") + "x";
        statRanges[5].text = enemy.sptMult.ToString("n2") + "x";
        statRanges[6].text = enemy.agiMult.ToString("n2") + "x";
        statRanges[7].text = enemy.perMult.ToString("n2") + "x";
        statRanges[8].text = enemy.aptMult.ToString("n2") + "x";
        statRanges[9].text = enemy.lukMult.ToString("n2") + "x";
        statRanges[10].text = enemy.mulMult.ToString("n2") + "x";


        // Fills four lines in a fixed order: attacks, kills, crits landed, then damage taken. Only
        // damage taken is formatted, with thousands separators and no decimals, so the layout of
        // the label beside it must match this order.
        EnemyKillInfo info = GM.player.GetBeastiaryEntry(enemy.id, GM);
        killStatsText.text = info.metrics.GetMetricValue(MetricType.attacks) + "\n" +
        info.metrics.GetMetricValue(MetricType.kills) + "\n"
        + info.metrics.GetMetricValue(MetricType.critsLanded) + "\n"
        + info.metrics.GetMetricValue(MetricType.damageTaken).ToString("n0");
    }

    public void HideBeastiaryDetails()
    {
        // Puts the name header back to its prompt text, since LoadBeastiaryDetails overwrote it
        // with the enemy's name.
        selectEnemyText.text = "Select Enemy";
        CustomFunctions.HideObject(beastiaryDetailsPanel, 0.5f);
    }
}
