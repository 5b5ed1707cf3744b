/*
 * Part of a Unity component that holds an Inventory reference and a private integer ID starting at
 * zero.
 */
using UnityEngine;

public partial class ItemDatabase : MonoBehaviour
{
    public Inventory inventory;
    private int setID = 0;
}
