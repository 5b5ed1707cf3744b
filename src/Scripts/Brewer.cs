using System;

[Serializable]
public class Brewer
{
    public bool unlocked;
    public int itemBrewing; //Item ID being brewed, 0 = idle
    public double brewedQty; //Brewed so far, fractions are partly brewed units
    public int totalToBrew;

    public Brewer()
    { }

    public Brewer(bool unlocked)
    {
        this.unlocked = unlocked;
    }

    public void Brew(double amount)
    {
        brewedQty += amount;
    }

    public void ResetAfterColleciton()
    {
        itemBrewing = 0;
        brewedQty = 0;
        totalToBrew = 0;
    }
}
