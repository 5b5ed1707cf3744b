/*
 * Holds one numbered statistic as a double; SetValue overwrites it and UpdateAmount adds to it.
 */
using UnityEngine;

[System.Serializable]
public class Metric {
    public int id;
    public double value;

    public Metric() {

    }

    public Metric(int id, double initialValue = 0) {
        this.id = id;
        value = initialValue;
    }

    public void SetValue(double newValue) {
        value = newValue;
    }

    public void UpdateAmount(double amount) {
        value += amount;
    }
}
