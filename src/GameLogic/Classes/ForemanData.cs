/*
 * Static foreman definition whose upgrade templates each Foreman copies.
 */
using System.Collections.Generic;

public class ForemanData
{
    public int id;
    public string name, desc;
    public List<ForemanUpgrade> startingUpgrades = new List<ForemanUpgrade>();
}
