/*
 * Sets up a resource trade for a dungeon event. SetResourceTraderAmounts picks the resource and
 * amount asked for, then picks a different resource to give. CalculateAmountOffered must run after
 * it, because it sizes the payout from the two resources' relative values. DetermineResource maps
 * a roll to a resource through fixed bands, and ReturnRelativeValue supplies the exchange weights.
 */
using UnityEngine;
using System.Collections.Generic;
using TMPro;
using UnityEngine.UI;
using static GameData;
using System;

public class DungeonEvent {

    public int dungeonEventID;  //In case we need this in the future.
    public DungeonEventType dungeonEventType;
    public string eventDescription;

    public List<string> choiceDescription;
    public List<string> choiceSuccessText;
    public List<string> choiceFailText;

    public float baseSuccessChance; //For events where there's a dice roll, etc.

    public Sprite eventImage;

    public ResourceType resourceRequired;
    public double resourceRequiredAmount;

    public ResourceType resourceAwarded;
    public double resourceAwardedAmount;

    public DungeonEvent() {

    }

    public void SetResourceTraderAmounts(double mapLevel) {
        // This is the float overload, so at map level 4 the roll lies between 1 and 16 and can
        // only reach the mullets and wood bands.
        float roll = UnityEngine.Random.Range(1, Mathf.Pow((float)mapLevel, 2f));


        resourceRequired = DetermineResource(roll);
        double requiredScale = 50 / ReturnRelativeValue(resourceRequired);
        // The amount lies between mapLevel squared and mapLevel cubed, times 50 divided by the
        // resource's value; for wood at level 4 that is 80 to 320.
        resourceRequiredAmount = UnityEngine.Random.Range(UnityEngine.Mathf.Pow((float)mapLevel, 2f) * (float)requiredScale,
            UnityEngine.Mathf.Pow((float)mapLevel, 3f) * (float)requiredScale);


        // The awarded roll starts at 0 and has a higher ceiling of mapLevel^2.2, about 21 at level
        // 4, so it can land on ore.
        roll = UnityEngine.Random.Range(0, Mathf.Pow((float)mapLevel, 2.2f));
        resourceAwarded = DetermineResource(roll);

        int infiniteLoopCheck = 0;
        while (resourceAwarded == resourceRequired) {
            roll = UnityEngine.Random.Range(0, Mathf.Pow((float)mapLevel, 2.2f));
            resourceAwarded = DetermineResource(roll);
            infiniteLoopCheck++;
            // After more than five rerolls, an awarded wood or mullets swaps the asked resource to
            // the other of the two, which ends the loop; other matches keep rerolling.
            if (infiniteLoopCheck > 5) {
                if (resourceAwarded == ResourceType.wood) {
                    resourceRequired = ResourceType.mullets;
                } else if (resourceAwarded == ResourceType.mullets) {
                    resourceRequired = ResourceType.wood;
                }
            }
        }
    }

    public ResourceType DetermineResource(float roll) {
        if (roll < 9) { // mullets
            return ResourceType.mullets;
        } else if (roll < 16) { //wood
            return ResourceType.wood;
        } else if (roll < 30) { //ore
            return ResourceType.ore;
        } else if (roll < 47) { //ooze
            return ResourceType.ooze;
        } else if (roll < 70) { //gems
            return ResourceType.gems;
        } else if (roll < 90) { //runestones
            return ResourceType.runestones;
        } else if (roll < 120) { //blueprints
            return ResourceType.blueprints;
        } else if (roll < 135) { // Plat Mullets
            return ResourceType.platinumMullets;
        } else {  //If we go above our roll, give them mullets
            return ResourceType.mullets;
        }
    }

    public void CalculateAmountOffered() {
        // Example: 100 wood asked for ore gives a scale of 10/25 = 0.4 and a factor of about 0.89
        // to 2.24, so roughly 36 to 89 ore.
        double scale = ReturnRelativeValue(resourceRequired) / ReturnRelativeValue(resourceAwarded);
        double multFactor = UnityEngine.Mathf.Sqrt(UnityEngine.Random.Range(0.8f, 5f));
        resourceAwardedAmount = resourceRequiredAmount * scale * multFactor;
    }

    public double ReturnRelativeValue(ResourceType resource) {
        if (resource == ResourceType.mullets) { return 1; } else if (resource == ResourceType.wood) { return 10; }
        else if (resource == ResourceType.ore) { return 25; }  else if (resource == ResourceType.gems) { return 100; }
        else if (resource == ResourceType.runestones) { return 250; }  else if (resource == ResourceType.blueprints) { return 1000; }
        else if (resource == ResourceType.mapFragments) { return 1000; } else if (resource == ResourceType.platinumMullets) { return 100000; }
        // Ooze and any type not listed above are valued at 10.
        return 10;
    }
}
