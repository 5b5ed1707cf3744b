/*
 * Holds an intervention's id, display text, cost and base delay.
 */
using UnityEngine;

public class Intervention
{
    public int id;
    public string name;
    public string desc;
    public int cost;
    public float baseDelay;

    public Intervention() { }
}
