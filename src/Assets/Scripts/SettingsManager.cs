/*
 * Switches the help panel between topic tabs. ChangeTabs first hides every transform in helpTabs,
 * then shows the tab that matches the given number and sets the header to its title. Both the
 * hiding and the showing go through CustomFunctions.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;



public class SettingsManager : MonoBehaviour
{
    /// <summary>
    /// Everything HideAllTabs hides. A topic tab that ChangeTabs can show should also be listed
    /// here, or it stays visible when another topic is chosen.
    /// </summary>
    public Transform[] helpTabs;
    public Transform terminologyTab;
    public Transform heroTab;
    public Transform itemTab;
    public Transform statsTab;
    public Transform skillsTab;
    public Transform classesTab;
    public Transform talentsTab;
    public Transform exploringTab;
    public Transform combatBasicsTab;
    public Transform advancedCombatTab;
    public Transform fortressTab;
    public Transform mapsTab;
    public Transform blacksmithTab;
    public Transform marketplaceTab;
    public Transform artifactsTab;
    public Transform expeditionsTab;
    public Transform researchTab;
    public Transform blessingsTab;
    public Transform libraryTab;
    public Transform airshipsTab;
    public Transform factionTab;
    /// <summary>
    /// Title above the help content, rewritten on each tab change that matches a case.
    /// </summary>
    public TextMeshProUGUI headerText;

    /// <summary>
    /// Maps tabNumber 1 through 20 to a topic; any other number leaves every tab hidden and the
    /// header unchanged. For example, ChangeTabs(8) hides all tabs, shows combatBasicsTab and sets
    /// the header to Combat Basics.
    /// </summary>
    public void ChangeTabs(int tabNumber)
    {
        // Hiding comes first so that the previously shown tab, if it is listed in helpTabs, does
        // not stay on screen beside the new one.
        HideAllTabs();

        switch(tabNumber)
        {
            // Each case shows its tab with the same 0.5f argument to ShowObject and then sets the
            // matching header title.
            case 1:
                {
                    CustomFunctions.ShowObject(terminologyTab.gameObject, 0.5f);
                    headerText.text = "Terminology";
                    break;
                }
            case 2:
                {
                    CustomFunctions.ShowObject(heroTab.gameObject, 0.5f);
                    headerText.text = "Heroes";
                    break;
                }
            case 3:
                {
                    CustomFunctions.ShowObject(itemTab.gameObject, 0.5f);
                    headerText.text = "Items";
                    break;
                }
            case 4:
                {
                    CustomFunctions.ShowObject(statsTab.gameObject, 0.5f);
                    headerText.text = "Stats";
                    break;
                }
            // Number 5 selects classesTab, because numbering follows this case list rather than
            // the order of the fields above.
            case 5:
                {
                    CustomFunctions.ShowObject(classesTab.gameObject, 0.5f);
                    headerText.text = "Classes";
                    break;
                }
            case 6:
                {
                    CustomFunctions.ShowObject(talentsTab.gameObject, 0.5f);
                    headerText.text = "Talents";
                    break;
                }
            case 7:
                {
                    CustomFunctions.ShowObject(exploringTab.gameObject, 0.5f);
                    headerText.text = "Exploring";
                    break;
                }
            case 8:
                {
                    CustomFunctions.ShowObject(combatBasicsTab.gameObject, 0.5f);
                    headerText.text = "Combat Basics";
                    break;
                }
            case 9:
                {
                    CustomFunctions.ShowObject(advancedCombatTab.gameObject, 0.5f);
                    headerText.text = "Advanced Combat";
                    break;
                }
            // Several titles differ from their field names, such as Heroes for heroTab and The
            // Fortress for fortressTab, because the header text is written out in each case rather
            // than derived from the field.
            case 10:
                {
                    CustomFunctions.ShowObject(fortressTab.gameObject, 0.5f);
                    headerText.text = "The Fortress";
                    break;
                }
            case 11:
                {
                    CustomFunctions.ShowObject(mapsTab.gameObject, 0.5f);
                    headerText.text = "Maps";
                    break;
                }
            case 12:
                {
                    CustomFunctions.ShowObject(blacksmithTab.gameObject, 0.5f);
                    headerText.text = "The Blacksmith";
                    break;
                }
            case 13:
                {
                    CustomFunctions.ShowObject(marketplaceTab.gameObject, 0.5f);
                    headerText.text = "The Marketplace";
                    break;
                }
            case 14:
                {
                    CustomFunctions.ShowObject(artifactsTab.gameObject, 0.5f);
                    headerText.text = "Artifacts";
                    break;
                }
            case 15:
                {
                    CustomFunctions.ShowObject(expeditionsTab.gameObject, 0.5f);
                    headerText.text = "Expeditions";
                    break;
                }
            case 16:
                {
                    CustomFunctions.ShowObject(researchTab.gameObject, 0.5f);
                    headerText.text = "Research";
                    break;
                }
            case 17:
                {
                    CustomFunctions.ShowObject(blessingsTab.gameObject, 0.5f);
                    headerText.text = "Blessings";
                    break;
                }
            case 18:
                {
                    CustomFunctions.ShowObject(libraryTab.gameObject, 0.5f);
                    headerText.text = "The Library";
                    break;
                }
            case 19:
                {
                    CustomFunctions.ShowObject(airshipsTab.gameObject, 0.5f);
                    headerText.text = "Airships";
                    break;
                }
            // 20 is the highest number handled; a new topic needs a field, an entry in helpTabs
            // and a case here.
            case 20:
                {
                    CustomFunctions.ShowObject(factionTab.gameObject, 0.5f);
                    headerText.text = "Factions";
                    break;
                }
        }
    }

    /// <summary>
    /// Hides every entry of helpTabs through CustomFunctions.HideObject; an empty array hides
    /// nothing.
    /// </summary>
    public void HideAllTabs()
    {
        // Reading gameObject on a null entry in the array throws, so every slot of helpTabs needs
        // an assigned transform.
        foreach (Transform tab in helpTabs)
        {
            CustomFunctions.HideObject(tab.gameObject);
        }
    }
}
