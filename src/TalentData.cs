/// <summary>
/// Holds one talent's static definition: costs, unlock links and parallel per-bonus arrays (base,
/// reduction factor, softcap, post-softcap step, mod type, decimal places). Talent reads these
/// arrays by bonus position.
/// </summary>
public class TalentData
{
	public TalentData()
	{
	}

	public int id;

	public string talentName;

	public string talentDesc;

	public string talentQuote;

	public int unlockCost;

	public int perLevelCost;

	public int[] unlockedBy = new int[1];

	public int[] requiredForUnlock = new int[1];

	public double[] bonusBase;

	public int[] decimalPlaces = new int[]
	{
		1,
		1,
		1
	};

	public double[] bonusReduxFactor;

	public int[] softcapLevel;

	public double[] afterSoftCapIncrease;

	public GlobalModTypes[] bonus;

	public ModType[] bonusModType;

	public MetricType bonusMetric = MetricType.none;

	public int maxLevel;

	public ClassFamily[] classFamily;

	public bool permanent;
}
