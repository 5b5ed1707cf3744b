/*
 * Runs the class-selection screen for the hero held in GM.heroManager.selectedHero. Start collects
 * the slot components and registers tooltips for the four family images. UpdateClassGrid fills
 * each slot from ClassDatabase and adds a progress entry for any class the hero lacks.
 * CompareClass opens the comparison panel, stores the chosen id in selectedClass and projects
 * every stat under that class. ChangeClass applies selectedClass, so CompareClass has to run
 * first. Update re-checks the hero's classResetTimer once per tickPeriod to set the change button
 * and its tooltip; all tooltip text is stored in a shared dictionary keyed by GameObject name.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ClassManager : MonoBehaviour
{
    /// <summary>
    /// Unity does not serialize readonly fields, so this one-second period cannot be changed in the
    /// Inspector.
    /// </summary>
    public readonly float tickPeriod = 1;
    /// <summary>
    /// Seconds collected since the last tick; Update subtracts tickPeriod from it after each tick.
    /// </summary>
    public float tickTime;

    public GameManager GM;
    public GameObject ClassSelectionPanel;
    /// <summary>
    /// Class id recorded by CompareClass and applied by ChangeClass; it stays 0 until a comparison
    /// has been opened.
    /// </summary>
    public int selectedClass;

    public Transform classContainer;
    /// <summary>
    /// Start overwrites this with the ClassSlot components found under classContainer, so any
    /// Inspector assignment is replaced.
    /// </summary>
    public ClassSlot[] classSlots;
    public Transform scrollingContent;

    [Header("Class Stat Comparisons")]
    public Transform classComparePanel;
    public TextMeshProUGUI curHPText;
    public TextMeshProUGUI selHPText;
    public TextMeshProUGUI curAPText;
    public TextMeshProUGUI selAPText;
    public TextMeshProUGUI curAttackText;
    public TextMeshProUGUI selAttackText;
    public TextMeshProUGUI curDefenseText;
    public TextMeshProUGUI selDefenseText;
    public TextMeshProUGUI curIntelligenceText;
    public TextMeshProUGUI selIntelligenceText;
    public TextMeshProUGUI curSpiritText;
    public TextMeshProUGUI selSpiritText;
    public TextMeshProUGUI curAgilityText;
    public TextMeshProUGUI selAgilityText;
    public TextMeshProUGUI curPerceptionText;
    public TextMeshProUGUI selPerceptionText;
    public TextMeshProUGUI curAptitudeText;
    public TextMeshProUGUI selAptitudeText;
    public TextMeshProUGUI curLuckText;
    public TextMeshProUGUI selLuckText;
    public TextMeshProUGUI curMulletudeText;
    public TextMeshProUGUI selMulletudeText;

    [Header("Other Class Stuff")]
    public Image curClassImage;
    public TextMeshProUGUI curClassNameText;
    public TextMeshProUGUI curClassLevelText;
    public Image curClassPassiveImage;

    public Image selClassImage;
    public TextMeshProUGUI selClassNameText;
    public TextMeshProUGUI selClassLevelText;
    public Image selClassPassiveImage;

    public Button changeClassButton;
    public Image changeClassTimerImage;

    [Header("Family Images")]
    public Image brawlerFamily;
    public Image magusFamily;
    public Image rogueFamily;
    public Image engineerFamily;

    public Sprite currentClassFrame;
    public Sprite normalClassFrame;

    // Start is called before the first frame update
    void Start()
    {
        // GetComponentsInChildren skips inactive objects by default, so a slot that is disabled
        // when Start runs is never updated later.
        classSlots = classContainer.GetComponentsInChildren<ClassSlot>();
        // The comparison panel starts hidden and only appears once CompareClass is called.
        CustomFunctions.HideObject(classComparePanel.gameObject, 0f);

        // Tooltips are keyed by object name, so two objects with the same name would overwrite
        // each other's text.
        GM.tooltipPopup.tooltips[brawlerFamily.name] = "This is the Brawler wedge.  " +
            "These classes specialize in physical combat and high single target damage skills.";
        GM.tooltipPopup.tooltips[magusFamily.name] = "This is the Magus wedge.  " +
            "These classes specialize in magical combat and splashy area of effect skills.";
        GM.tooltipPopup.tooltips[rogueFamily.name] = "This is the Rogue wedge.  " +
            "These classes specialize in stealth, misdirection, speed, and back-stabbing.";
        GM.tooltipPopup.tooltips[engineerFamily.name] = "This is the Engineer wedge.  " +
            "These classes are poor fighters, but specialize in defensive, utility, and resource boosting skills.";

    }

    // Update is called once per frame
    void Update()
    {
        // Frame time builds up here so the timer check runs about once per second, not every
        // frame.
        tickTime += Time.deltaTime;

        // Subtracting the period instead of resetting to zero keeps the leftover time; for
        // example, 1.03 seconds becomes 0.03. The comparison is strict, so exactly 1.0 waits one
        // more frame.
        if (tickTime > tickPeriod)
        {
            // With no hero selected the tick is still used up, but the button and tooltip keep
            // their previous state.
            if (GM.heroManager.selectedHero != null)
            {
                if (GM.heroManager.selectedHero.classResetTimer > 0)
                {
                    changeClassButton.interactable = false;
                    GM.tooltipPopup.tooltips[changeClassTimerImage.name] = "Available in: " +
                        DisplayConversions.FormatTimeLeft(GM.heroManager.selectedHero.classResetTimer);
                }
                else
                {
                    changeClassButton.interactable = true;
                    GM.tooltipPopup.tooltips[changeClassTimerImage.name] = "Available to change right meow!";
                }
            }
            tickTime -= tickPeriod;
        }
    }

    /// <summary>
    /// Pass false to refresh the slots without hiding the comparison panel or moving the scroll
    /// position.
    /// </summary>
    public void UpdateClassGrid(bool freshLoad = true)
    {
        if (freshLoad)
        {
            CustomFunctions.HideObject(classComparePanel.gameObject, 0f);
            // Only world x and y are reset, and z is kept. This moves the scrolling content back
            // to the origin before the slots are shown.
            Vector3 targetPos = scrollingContent.position;
            targetPos.x = 0;
            targetPos.y = 0;
            scrollingContent.position = targetPos;
        }

        // Slot ids decide which class each slot shows; the list is ordered by the hierarchy, not
        // by the database.
        foreach (ClassSlot slot in classSlots)
        {
            ClassData data = ClassDatabase.GetClass(slot.slotID);
            if (data == null)
            {
                // Slots with no matching database entry are hidden, so extra slot objects are
                // harmless.
                slot.HideSlot();
            }
            else
            {
                // This path assumes a hero is selected, because selectedHero is used here without
                // the null check Update performs.
                HeroClass heroClass = GM.heroManager.selectedHero.GetClass(slot.slotID);

                if (heroClass == null)
                {
                    // The new entry is added to classProgress, so showing the grid permanently
                    // gives the hero a record for every slot id that has class data.
                    heroClass = new HeroClass(slot.slotID);
                    GM.heroManager.selectedHero.classProgress.Add(heroClass);
                }
                slot.LoadClass(heroClass, data);
            }
        }
    }

    public void CompareClass(HeroClass selectedHeroClass, ClassData selClassData)
    {
        // Uses 0.5 as the second argument, where Start and HideClassCompare use 0.
        CustomFunctions.ShowObject(classComparePanel.gameObject, 0.5f);
        selectedClass = selectedHeroClass.id;

        // This repeats Update's timer check so the button state is right at once, not up to a
        // second later.
        if (GM.heroManager.selectedHero.classResetTimer > 0)
        {
            changeClassButton.interactable = false;
            GM.tooltipPopup.tooltips[changeClassTimerImage.name] = "Available in: " +
                DisplayConversions.FormatTimeLeft(GM.heroManager.selectedHero.classResetTimer);
        }
        else
        {
            changeClassButton.interactable = true;
            GM.tooltipPopup.tooltips[changeClassTimerImage.name] = "Available to change right meow!";
        }

        HeroClass heroClass = GM.heroManager.selectedHero.currentClass;
        // Database entry for the hero's current class; its modifiers are used below to remove the
        // current class's effect from each stat.
        ClassData data = ClassDatabase.GetClass(GM.heroManager.selectedHero.currentClass.id);

        //Set Class Compare Comparisons
        curClassImage.sprite = Resources.Load<Sprite>("Icons/Classes/" + GM.heroManager.selectedHero.currentClass.id);
        curClassNameText.text = data.className;
        curClassLevelText.text = GM.heroManager.selectedHero.currentClass.level.ToString();
        // The passive icon is looked up by data.id, while the class icon above it is looked up by
        // currentClass.id.
        curClassPassiveImage.sprite = Resources.Load<Sprite>("Icons/Classes/Passives/" + data.id);
        GM.tooltipPopup.tooltips[curClassPassiveImage.name] = data.passiveDesc;
        selClassImage.sprite = Resources.Load<Sprite>("Icons/Classes/" + selClassData.id);
        selClassNameText.text = selClassData.className;
        selClassLevelText.text = selectedHeroClass.level.ToString();
        selClassPassiveImage.sprite = Resources.Load<Sprite>("Icons/Classes/Passives/" + selClassData.id);
        // Only the selected class's tooltip starts with the passive name in larger rich text; the
        // current class shows just the description.
        GM.tooltipPopup.tooltips[selClassPassiveImage.name] = "<size=28>" + selClassData.passiveName + "</size>\n" + selClassData.passiveDesc;

        //Set Class Stat Comparisons
        Stat stat = GM.heroManager.selectedHero.GetStat(Stats.maxHP);
        // The projection divides out the current class modifier and then applies the selected one.
        // For example, a stat of 200 with a current modifier of 2.0 and a selected one of 1.5
        // becomes 100 × 1.5 = 150.
        double newValue = (stat.calculatedValue / data.GetModValue(stat.stat, heroClass.level)) * selClassData.GetModValue(stat.stat, selectedHeroClass.level);
        // With current set to true, newValue is ignored and only the present value is shown.
        SetCompareText(stat.calculatedValue, 0, curHPText, true);
        // The selected column shows the change, not the projected total; the example above
        // displays a red -50.
        SetCompareText(stat.calculatedValue, newValue, selHPText, false);

        // Each later stat repeats the same projection, in the fixed order of the text fields
        // declared above.
        stat = GM.heroManager.selectedHero.GetStat(Stats.maxAP);
        newValue = (stat.calculatedValue / data.GetModValue(stat.stat, heroClass.level)) * selClassData.GetModValue(stat.stat, selectedHeroClass.level);
        SetCompareText(stat.calculatedValue, 0, curAPText, true);
        SetCompareText(stat.calculatedValue, newValue, selAPText, false);

        stat = GM.heroManager.selectedHero.GetStat(Stats.attack);
        newValue = (stat.calculatedValue / data.GetModValue(stat.stat, heroClass.level)) * selClassData.GetModValue(stat.stat, selectedHeroClass.level);
        SetCompareText(stat.calculatedValue, 0, curAttackText, true);
        SetCompareText(stat.calculatedValue, newValue, selAttackText, false);

        stat = GM.heroManager.selectedHero.GetStat(Stats.defense);
        newValue = (stat.calculatedValue / data.GetModValue(stat.stat, heroClass.level)) * selClassData.GetModValue(stat.stat, selectedHeroClass.level);
        SetCompareText(stat.calculatedValue, 0, curDefenseText, true);
        SetCompareText(stat.calculatedValue, newValue, selDefenseText, false);

        stat = GM.heroManager.selectedHero.GetStat(Stats.intelligence);
        newValue = (stat.calculatedValue / data.GetModValue(stat.stat, heroClass.level)) * selClassData.GetModValue(stat.stat, selectedHeroClass.level);
        SetCompareText(stat.calculatedValue, 0, curIntelligenceText, true);
        SetCompareText(stat.calculatedValue, newValue, selIntelligenceText, false);

        stat = GM.heroManager.selectedHero.GetStat(Stats.spirit);
        newValue = (stat.calculatedValue / data.GetModValue(stat.stat, heroClass.level)) * selClassData.GetModValue(stat.stat, selectedHeroClass.level);
        SetCompareText(stat.calculatedValue, 0, curSpiritText, true);
        SetCompareText(stat.calculatedValue, newValue, selSpiritText, false);

        stat = GM.heroManager.selectedHero.GetStat(Stats.agility);
        newValue = (stat.calculatedValue / data.GetModValue(stat.stat, heroClass.level)) * selClassData.GetModValue(stat.stat, selectedHeroClass.level);
        SetCompareText(stat.calculatedValue, 0, curAgilityText, true);
        SetCompareText(stat.calculatedValue, newValue, selAgilityText, false);

        stat = GM.heroManager.selectedHero.GetStat(Stats.perception);
        newValue = (stat.calculatedValue / data.GetModValue(stat.stat, heroClass.level)) * selClassData.GetModValue(stat.stat, selectedHeroClass.level);
        SetCompareText(stat.calculatedValue, 0, curPerceptionText, true);
        SetCompareText(stat.calculatedValue, newValue, selPerceptionText, false);

        stat = GM.heroManager.selectedHero.GetStat(Stats.aptitude);
        newValue = (stat.calculatedValue / data.GetModValue(stat.stat, heroClass.level)) * selClassData.GetModValue(stat.stat, selectedHeroClass.level);
        SetCompareText(stat.calculatedValue, 0, curAptitudeText, true);
        SetCompareText(stat.calculatedValue, newValue, selAptitudeText, false);

        stat = GM.heroManager.selectedHero.GetStat(Stats.luck);
        newValue = (stat.calculatedValue / data.GetModValue(stat.stat, heroClass.level)) * selClassData.GetModValue(stat.stat, selectedHeroClass.level);
        SetCompareText(stat.calculatedValue, 0, curLuckText, true);
        SetCompareText(stat.calculatedValue, newValue, selLuckText, false);

        stat = GM.heroManager.selectedHero.GetStat(Stats.mulletude);
        newValue = (stat.calculatedValue / data.GetModValue(stat.stat, heroClass.level)) * selClassData.GetModValue(stat.stat, selectedHeroClass.level);
        SetCompareText(stat.calculatedValue, 0, curMulletudeText, true);
        SetCompareText(stat.calculatedValue, newValue, selMulletudeText, false);
    }

    public void HideClassCompare()
    {
        // Hides the panel immediately; selectedClass keeps its last value.
        CustomFunctions.HideObject(classComparePanel.gameObject, 0f);
    }

    public void ChangeClass()
    {
        CustomFunctions.HideObject(classComparePanel.gameObject, 0.5f);
        // SetClass has to come before UpdateModifiedStats so the stats are rebuilt with the new
        // class's modifiers.
        GM.heroManager.selectedHero.SetClass(selectedClass, GM);
        GM.heroManager.selectedHero.UpdateModifiedStats(GM);
        // 60 × 60 × 24 = 86,400. Update keeps the change button disabled while this value is above
        // zero.
        GM.heroManager.selectedHero.classResetTimer = 60 * 60 * 24;
        GM.heroManager.UpdateHeroDetails();

        if (GM.heroManager.selectedHero.activity == Activities.explore)
        {
            // A hero who is exploring is added to its battle slot in the explore UI again, so that
            // view picks up the hero after the class change.
            GM.heroManager.selectedHero.GetBattleSlot(GM.exploreUI).AddCharacter(GM.heroManager.selectedHero);
        }
    }

    /// <summary>
    /// Only the selected-class fields use the diff bands below; current-class fields are always
    /// white whole numbers.
    /// </summary>
    public void SetCompareText(double currentValue, double newValue, TextMeshProUGUI text, bool current)
    {
        if (current)
        {
            text.color = Color.white;
            text.text = currentValue.ToString("n0");
        }
        else
        {
            double diff = newValue - currentValue;
            string diffString;
            // Negative diffs switch to exponent form below -100,000, while positive ones wait
            // until 1,000,000. For example, -250,000 is shown as an exponent but +250,000 is shown
            // as "250,000".
            if (diff < -100000)
            {
                diffString = DisplayConversions.ConvertToExponent(diff);
            }
            else if (diff < -10)
            {
                diffString = diff.ToString("n0");
            }
            else if (diff < -.1)
            {
                // Decimal places depend on size: -5.34 gives "-5.3", -0.05 gives "-0.05", 5.24
                // gives "+5.2" and 2,500 gives "+2,500". The separators follow the current
                // culture.
                diffString = diff.ToString("n1");
            }
            else if (diff < 0.1)
            {
                diffString = diff.ToString("n2");
            }
            else if (diff < 10)
            {
                diffString = diff.ToString("n1");
            }
            else if (diff < 1000000)
            {
                diffString = diff.ToString("n0");
            }
            else
            {
                diffString = DisplayConversions.ConvertToExponent(diff);
            }

            // Only an exact zero clears the text, and the color is left as it was; a diff of 0.001
            // still shows "+0.00".
            if (diff == 0)
            {
                text.text = "";
            }
            else if (diff > 0)
            {
                text.color = Color.green;
                text.text = "+" + diffString;
            }
            else
            {
                text.color = Color.red;
                text.text = diffString;
            }
        }
    }
}
