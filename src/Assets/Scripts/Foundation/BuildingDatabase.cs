using UnityEngine;

public partial class BuildingDatabase : MonoBehaviour
{
    public BuildingDatabase() {
    }
}
