/*
 * Keeps combat tallies per enemy. Each UpdateAfterHit call adds one attack and the damage to a
 * Metrics list, plus one kill or one crit when flagged.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class EnemyKillInfo{
    public int enemyID;
    public EnemyFamily family;
    public Metrics metrics = new Metrics();

    public EnemyKillInfo(int id, EnemyFamily family){
        enemyID = id;
        this.family = family;
        metrics = new Metrics(){
            metrics = new List<Metric>()
        };
    }

    public EnemyKillInfo(){

    }

    public void UpdateAfterHit(double damage, bool killed, bool crit){
        // If metrics was left null, an empty one is rebuilt here so the UpdateMetric calls below
        // do not fail.
        if(metrics == null){
            metrics = new Metrics(){
                metrics = new List<Metric>()
        };
        }
        metrics.UpdateMetric(MetricType.attacks, 1);
        metrics.UpdateMetric(MetricType.damageTaken, damage);
        if(killed == true){
            metrics.UpdateMetric(MetricType.kills, 1);
        }

        if(crit == true){
            metrics.UpdateMetric(MetricType.critsLanded, 1);
        }
        
    }
}
