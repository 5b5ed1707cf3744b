/*
 * Describes the price of one upgrade level: resources and items collected through the Add methods,
 * plus space used, completion time and the upgrade's increase amount.
 */
using System.Collections.Generic;

public class UpgradeCost
{
	private UpgradeCost()
	{
	}

	public UpgradeCost(int level)
	{
		this.level = level;
	}

	public void AddResourceCost(Resource res)
	{
		this.resourceCost.Add(res);
	}

	public void AddItemCost(Item item)
	{
		this.itemCost.Add(item);
	}

	public int level;

	public List<Resource> resourceCost = new List<Resource>();

	public List<Item> itemCost = new List<Item>();

	public double spaceUsed;

	public float timeToComplete;

	public double increaseAmount;
}
