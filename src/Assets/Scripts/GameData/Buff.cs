/// <summary>
/// Holds one timed stat modifier: which global modifier it changes, how it applies, its strength
/// and remaining time, and where it came from. It is built either from explicit values or at random
/// from the GameManager's player. Callers tick it down with DecrementTime and merge a matching buff
/// into it with StackBuff. CombatRoamer buffs are flagged to end with combat, so DecrementTime
/// never lowers their time.
/// </summary>
[System.Serializable]
public class Buff
{
    public GlobalModTypes buff;
    public ModType modType;
    public double modAmount;
    public float buffDuration;

    public BuffSource buffSource;
    public bool expiresAtEndOfCombat;
    public bool positive;

    public UpgradeDisplayType displayType = UpgradeDisplayType.xMultiplier;

    public Buff()
    {

    }

    public Buff(GlobalModTypes buffType, ModType modType, double buffAmount, float duration, BuffSource source, bool positive, UpgradeDisplayType displayType = UpgradeDisplayType.xMultiplier)
    {
        buff = buffType;
        this.modType = modType; 
        modAmount = buffAmount;
        buffDuration = duration;

        buffSource = source;
        
        if(source == BuffSource.CombatRoamer)
        {
            expiresAtEndOfCombat = true;
            buffDuration *= 100;
        }
        this.displayType = displayType;
        this.positive = positive;
    }

    public Buff(BuffSource source, GameManager GM, bool positive, float eventBoost = 1)
    {
        modType = ModType.percent;
        this.positive = positive;

        if (UnityEngine.Random.Range(0f, 1f) < .7f) //70% Chance of small contributory bonus.
        {
            buff = CustomFunctions.GetRandomModifier(GM.player, false, true, false, false, false);
        }
        else
        {
            buff = CustomFunctions.GetRandomModifier(GM.player, true, false, false, false, false);
        }
        // With eventBoost 1 the amount falls between 1.08 and 1.15; with eventBoost 2 the upper
        // bound is about 1.15 × 1.32 ≈ 1.52.
        modAmount = UnityEngine.Random.Range(1.08f, 1.15f * (float)System.Math.Pow(eventBoost, .4));
        // The upper bound scales with the boost, for example 240 at eventBoost 1 and 480 at
        // eventBoost 2.
        buffDuration = UnityEngine.Random.Range(60f, 240f * eventBoost);
        buffSource = source;
            
        if (source == BuffSource.CombatRoamer)
        {
            expiresAtEndOfCombat = true;
        }
    }

    public void DecrementTime(float duration)
    {
        if (!expiresAtEndOfCombat)
        {
            buffDuration -= duration;
        }
    }

    public void StackBuff(Buff stackedBuff)
    {
        // Amounts are averaged rather than added, for example 1.10 and 1.14 give 1.12, while 90%
        // of the other duration is added, for example 100 + 0.9 × 60 = 154.
        modAmount = (modAmount + stackedBuff.modAmount) / 2;
        buffDuration += stackedBuff.buffDuration * .9f;
    }
}
