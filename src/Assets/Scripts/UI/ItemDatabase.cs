using UnityEngine;

public partial class ItemDatabase : MonoBehaviour
{
}
