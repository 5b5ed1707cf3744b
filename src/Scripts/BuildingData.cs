/*
 * Holds a building's identity, text, type and produced resource, plus a list of per-upgrade data
 * whose lookups return the first entry with a matching upgradeID, or null.
 */
using System.Collections.Generic;
public class BuildingData
{
    public int id;
    public string buildingName;
    public string buildingDesc;
    public BuildingType buildingType;
    public ResourceType resourceProduced;
    public List<BuildingUpgradeData> buildingUpgradeData = new List<BuildingUpgradeData>();
    public BuildingData(int ID)
    {
      id = ID;
      buildingUpgradeData = new List<BuildingUpgradeData>();
    }

    private BuildingData()
    {

    }

    public void AddBuildingUpgradeData(BuildingUpgradeData data)
    {
        buildingUpgradeData.Add(data);
    }

    public BuildingUpgradeData GetBuildingUpgradeData(int id)
    {
        return buildingUpgradeData.Find(data => data.upgradeID == id);
    }

    /// <summary>
    /// Returns null when no entry has this upgradeID; otherwise it passes the level to that entry's
    /// GetUpgradeCost. With duplicate ids, the first entry added wins.
    /// </summary>
    public UpgradeCost GetUpgradeCost(int id, int level)
    {
        BuildingUpgradeData data = buildingUpgradeData.Find(data => data.upgradeID == id);
        if (data == null)
        {
            return null;
        }

        return data.GetUpgradeCost(level);
    }
}
