/*
 * Drives one node on a map selection screen that can hold an overworld, dungeon, secret, tunnel or
 * infinity map. Each Load method stores its map and data pair. Overworld, dungeon and secret loads
 * also fetch a node sprite from Resources. Every load sets visibility, locks and button
 * interactivity from the map's unlocked flag and, for secret, tunnel and infinity maps, from the
 * data's currentlyAvailable flag. The Select methods later pass those stored values, the matching
 * image and this node to GM.mapSelectionMgr.ShowMapDetails, so a Load call must come first.
 * NodeSelected and DeselectNode switch the line colours that mark the node as chosen.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class MapNode : MonoBehaviour {
    public GameManager GM;

    /// <summary>
    /// The overworld, tunnel and infinity loads switch this object on and off; the dungeon and
    /// secret loads never touch it.
    /// </summary>
    public Transform mapNode;
    [Header("Map Nodes")]
    public Image overworldImage;
    public Map overworldMap;
    public MapData overworldMapData;
    public Button overworldButton;
    public Image dungeonImage;
    public Map dungeonMap;
    public MapData dungeonMapData;
    public Image dungeonLockImage;
    public Button dungeonButton;
    public Image secretImage;
    public Map secretMap;
    public MapData secretMapData;
    public Image secretLockImage;
    public Button secretButton;
    [Header("Tunnel Page Only")]
    public Image tunnelImage;
    public Map tunnelMap;
    public MapData tunnelMapData;
    public Button tunnelButton;
    [Header("Infinity Page Only")]
    public Image infinityImage;
    public Map infinityMap;
    public MapData infinityMapData;
    public Button infinityButton;
    [Header("Line")]
    public Image innerLine;
    public Image outerLine;
    [Header("Misc")]
    public bool nodeSelected;
    public bool loadDetailsOnLeft;
    public TextMeshProUGUI mapLevelText; //for overworld only
    /// <summary>
    /// Shared by the secret, tunnel and infinity loads, so whichever of them runs last decides
    /// whether it shows.
    /// </summary>
    public Transform notAvailableText;

    public void DeselectNode() {
        innerLine.color = Color.gray;
        outerLine.color = Color.clear;
        nodeSelected = false;
    }

    public void LoadDungeonMap(Map dungeon, MapData dungeonData) {
        dungeonMap = dungeon;
        dungeonMapData = dungeonData;

        // A null dungeon returns before the sprite load, which reads mapLevel, so the image keeps
        // whatever sprite it had before.
        if (dungeonMap == null) {
            dungeonButton.interactable = false;
            dungeonLockImage.gameObject.SetActive(true);
            return;
        }

        // The suffix picks the node variant: a dungeon with mapLevel 4 loads Maps/Nodes/4d, and
        // the secret and overworld loads use s and o the same way.
        dungeonImage.sprite = Resources.Load<Sprite>("Maps/Nodes/" + dungeonMap.mapLevel + "d");
        if (dungeonMap.unlocked == false) {
            dungeonButton.interactable = false;
            dungeonLockImage.gameObject.SetActive(true);
            return;
        }
        // Both the lock and the button are set explicitly because an earlier load on this node may
        // have left them locked.
        dungeonLockImage.gameObject.SetActive(false);
        dungeonButton.interactable = true;
    }

    public void LoadSecretMap(Map secret, MapData secretData) {
        secretMap = secret;
        secretMapData = secretData;

        if (secretMap == null) {
            secretButton.interactable = false;
            secretLockImage.gameObject.SetActive(true);
            notAvailableText.gameObject.SetActive(false);
            return;
        }

        secretImage.sprite = Resources.Load<Sprite>("Maps/Nodes/" + secretMap.mapLevel + "s");
        if (secretMap.unlocked == false) {
            notAvailableText.gameObject.SetActive(false);
            secretButton.interactable = false;
            secretLockImage.gameObject.SetActive(true);
            return;
        }
        secretLockImage.gameObject.SetActive(false);

        // Availability is checked only after the map is unlocked, so a locked secret shows its
        // lock image rather than the not-available text.
        if (!secretData.currentlyAvailable) {
            notAvailableText.gameObject.SetActive(true);
            secretButton.interactable = false;
            return;
        }
        notAvailableText.gameObject.SetActive(false);
        secretButton.interactable = true;
    }

    //This map cannot be locked
    public void LoadOverworldMap(Map overworld, MapData overworldData) {
        overworldMap = overworld;
        overworldMapData = overworldData;

        //If trying to load a map that doesn't exist, like powers realm 1 if you only created 3 realms
        if (overworldMap == null) {
            mapNode.gameObject.SetActive(false);
            return;
        }

        overworldImage.sprite = Resources.Load<Sprite>("Maps/Nodes/" + overworldMap.mapLevel + "o");
        // n0 formats with group separators and no decimals, so a level of 1200 shows as 1,200
        // under an English culture.
        mapLevelText.text = overworld.mapLevel.ToString("n0");

        //If the map hasn't been encountered/unlocked, make sure node is not visible
        if (overworldMap.unlocked == false) {
            // A locked overworld hides the whole node instead of showing a lock image.
            mapNode.gameObject.SetActive(false);
            return;
        }

        mapNode.gameObject.SetActive(true);
        overworldButton.interactable = true;
    }

    public void LoadTunnelMap(Map tunnel, MapData tunnelData) {
        tunnelMap = tunnel;
        tunnelMapData = tunnelData;
        // Tunnel and infinity nodes load no sprite; they only toggle the node and, once unlocked,
        // the button and the not-available text.
        if (tunnelMap == null) {
            mapNode.gameObject.SetActive(false);
            return;
        }
        if (tunnelMap.unlocked == false) {
            mapNode.gameObject.SetActive(false);
            return;
        }

        mapNode.gameObject.SetActive(true);

        if (!tunnelData.currentlyAvailable) {
            tunnelButton.interactable = false;
            notAvailableText.gameObject.SetActive(true);
            return;
        }
        notAvailableText.gameObject.SetActive(false);
        tunnelButton.interactable = true;
    }

    public void LoadInfinityMap(Map infinityPortal, MapData infinityData) {
        infinityMap = infinityPortal;
        infinityMapData = infinityData;
        if (infinityMap == null) {
            mapNode.gameObject.SetActive(false);
            return;
        }
        if (infinityMap.unlocked == false) {
            mapNode.gameObject.SetActive(false);
            return;
        }

        mapNode.gameObject.SetActive(true);

        if (!infinityData.currentlyAvailable) {
            infinityButton.interactable = false;
            notAvailableText.gameObject.SetActive(true);
            return;
        }
        notAvailableText.gameObject.SetActive(false);
        infinityButton.interactable = true;
    }

    public void NodeSelected() {
        if (nodeSelected == false) {
            nodeSelected = true;
            innerLine.color = Color.white;
            outerLine.color = Color.green;
        }
    }

    public void SelectOverworld() {
        GM.mapSelectionMgr.ShowMapDetails(overworldMap, overworldMapData, overworldImage, loadDetailsOnLeft, this);
        NodeSelected();
    }
    public void SelectDungeon() {
        GM.mapSelectionMgr.ShowMapDetails(dungeonMap, dungeonMapData, dungeonImage, loadDetailsOnLeft, this);
        NodeSelected();
    }
    /// <summary>
    /// Unlike the overworld, dungeon and secret selects, this and SelectTunnel do not call
    /// NodeSelected, so the node's lines keep their colours.
    /// </summary>
    public void SelectInfinity() {
        GM.mapSelectionMgr.ShowMapDetails(infinityMap, infinityMapData, infinityImage, loadDetailsOnLeft, this);
    }
    public void SelectSecret() {
        GM.mapSelectionMgr.ShowMapDetails(secretMap, secretMapData, secretImage, loadDetailsOnLeft, this);
        NodeSelected();
    }
    public void SelectTunnel() {
        GM.mapSelectionMgr.ShowMapDetails(tunnelMap, tunnelMapData, tunnelImage, loadDetailsOnLeft, this);
    }
}
