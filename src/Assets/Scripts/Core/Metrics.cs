/*
 * Keeps a serializable list of Metric records keyed by the integer value of MetricType, and
 * creates each record on first access through GetMetric. Every getter and updater goes through
 * GetMetric, so touching a metric that never existed adds it with value 0. The setter and updater
 * ignore NaN input, and a stored NaN is replaced with 1 when read.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[System.Serializable]
public class Metrics {
    public List<Metric> metrics = new List<Metric>();

    /// <summary>
    /// returns the specified metric or creates it if it doesnt exist already
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public Metric GetMetric(MetricType type) {
        int Id = (int)type;
        // Linear search on the enum's integer value.
        Metric metric = metrics.Find(m => m.id == Id);
        if (metric == null) {
            // The new record is appended so that later calls find and change this same instance.
            metric = new Metric(Id, 0);
            metrics.Add(metric);
        }
        return metric;
    }

    public string GetMetricDesc(MetricType type) {
        string desc = "";
        switch (type) {
            case MetricType.apUsed:
                desc = "AP used";
                break;
            case MetricType.critsLanded:
                desc = "Crits Landed";
                break;
            case MetricType.critsTaken:
                desc = "Crits Taken";
                break;

        }
        return desc;
    }

    public double GetMetricValue(MetricType type) {
        Metric metric = GetMetric(type);
        // The repair to 1 is written back into the stored metric, not just returned.
        if (double.IsNaN(metric.value))
            metric.value = 1;

        return metric.value;
    }

    public void SetMetricValue(MetricType type, double valueToSet) {
        if (double.IsNaN(valueToSet))
            return;

        Metric metric = GetMetric(type);
        metric.SetValue(valueToSet);
    }

    public double UpdateMetric(MetricType type, double amountChange = 1) {
        Metric metric = GetMetric(type);
        // A NaN change leaves the value alone, but the metric has already been created by
        // GetMetric.
        if (double.IsNaN(amountChange))
            return metric.value;

        metric.UpdateAmount(amountChange);
        return metric.value;
    }


}
