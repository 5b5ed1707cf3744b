/*
 * Declares one part of a Unity component class and adds a public Fortress field to it.
 */
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json.Bson;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class BuildingDatabase : MonoBehaviour
{
    public Fortress fortress;
}
