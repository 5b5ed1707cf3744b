using UnityEngine;

[System.Serializable]
public class QueuedBuild
{
    public int buildingID; //-1 for no
    public int upgradeID; //0 for default building upgrade, non-0 for that upgrade of the building

    public QueuedBuild()
    { //Used for loading
    }

    public QueuedBuild(int buildingID, int upgradeID)
    {
        this.buildingID = buildingID;
        this.upgradeID = upgradeID;
    }
}
