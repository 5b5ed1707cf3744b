using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json.Bson;
using TMPro;
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.UIElements;

public partial class BuildingDatabase : MonoBehaviour
{
    public Fortress fortress;
}
