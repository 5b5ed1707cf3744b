/*
 * Holds one alchemy vat's resource and target, and turns part of that resource into the target
 * each time Convert is called with an elapsed duration. Convert works in wood-equivalents: it
 * turns speed into source units, spends them and grants the target at the exchange rate. When the
 * contents run out, the vat resets and the alchemy manager re-initialises its alchemizers. LoadVat
 * and ReturnResourceAndClear fill and drain the vat, and both turn conversion off.
 */
using System;
using UnityEngine;

[Serializable]
public class AlchemyVat
{
    public bool unlocked;
    public bool converting;
    public Resource contents; //null = empty vat
    public ResourceType conversionTarget = ResourceType.none;

    /// <summary>
    /// A vat with any positive amount is left alone; null or non-positive contents reset all three
    /// conversion fields together.
    /// </summary>
    public void CheckForEmptyVat()
    {
        if (contents != null && contents.amount > 0)
        { return; }

        contents = null;
        converting = false;
        conversionTarget = ResourceType.none;
    }

    public void Convert(float duration, double exchangeSpeed, GameManager GM)
    {
        if (!converting || contents == null || conversionTarget == ResourceType.none)
        { return; }

        Alchemist alchemist = GM.player.alchemist;
        double exchToBase = alchemist.GetExchangeRate(contents.type, ResourceType.wood);
        double exchRate = alchemist.GetExchangeRate(contents.type, conversionTarget);
        bool downwards = exchRate > 1; //Into a cheaper resource: 5 times as fast (and cheap), as AlchemyManager shows it

        //exchangeSpeed is in wood-equivalents per hour
        double woodEquivPerSecond = exchangeSpeed / 3600;
        if (downwards)
        { woodEquivPerSecond *= 5; }

        // Example: exchangeSpeed 3600, duration 2, exchRate 3 (downward, so 5 per second) and
        // exchToBase 4 give 10 wood-equivalents, so 2.5 source units are spent and 7.5 are
        // created.
        double amountConverted = duration * woodEquivPerSecond / exchToBase;

        double amountCreated = amountConverted * exchRate;
        // The final step can take the amount to zero or below, and the check at the end then
        // empties the vat.
        contents.amount -= amountConverted;

        GM.player.GainResource(conversionTarget, amountCreated, GM, false, true);
        alchemist.AddToResourceMetrics(false, contents.type, amountConverted);
        alchemist.AddToResourceMetrics(true, conversionTarget, amountCreated);
        GM.alchemyManager.GainAlchemyXP(amountConverted * exchToBase, downwards);
        GM.cheevManager.CheckCheevProgress(4050, 0); //Conversion Therapy

        if (contents.amount <= 0)
        {
            CheckForEmptyVat();
            GM.alchemyManager.InititializeAlchemizers();
        }
    }

    public float GetExpectedTimeToComplete(GameManager GM)
    {
        if (contents == null || conversionTarget == ResourceType.none)
        { return 0; }

        double exchToBase = GM.player.alchemist.GetExchangeRate(contents.type, ResourceType.wood);
        // Example: 10 units at a wood rate of 2 and a speed of 20 take 1 hour, which is 3600 s, or
        // 720 s for a downward conversion.
        double time = exchToBase * contents.amount / GM.alchemyManager.currentExchangeSpeed * 3600;
        if (GM.player.alchemist.GetExchangeRate(contents.type, conversionTarget) > 1)
        { time /= 5; }
        return (float)time;
    }

    public string GetResourceAmountString()
    {
        if (contents == null)
        { return ""; }
        return DisplayConversions.ConvertNumberForDisplay(contents.amount);
    }

    public Sprite GetResourceImage()
    {
        if (contents == null)
        { return CustomFunctions.GetResourceSprite(ResourceType.none); }
        return CustomFunctions.GetResourceSprite(contents.type);
    }

    public void LoadVat(Resource res)
    {
        // A new Resource is built from the type and amount, so later changes to the vat don't
        // touch the caller's object.
        contents = new Resource(res.type, res.amount);
        converting = false;
        conversionTarget = ResourceType.none;
    }

    public Resource ReturnResourceAndClear()
    {
        // The returned contents are null if the vat was empty.
        Resource returned = contents;
        contents = null;
        converting = false;
        conversionTarget = ResourceType.none;
        return returned;
    }

    public void Unlock()
    {
        unlocked = true;
    }
}
