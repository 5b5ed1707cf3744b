using System;

/// <summary>
/// Serializable distillation state. A sourceItemID of 0 marks the distiller vacant, and quantities
/// are fractional while in progress.
/// </summary>
[Serializable]
public class Distiller
{
    public bool unlocked;
    public int sourceItemID; //0 = vacant
    public int targetItemID; //Higher than the source when concentrating, lower when diluting
    public double sourceItemQty; //Left to distill
    public double targetItemQty; //Made so far, whole units can be collected

    public void LoadDistiller(int sourceItemID, int qty, int targetItemID)
    {
        this.sourceItemID = sourceItemID;
        this.targetItemID = targetItemID;
        sourceItemQty = qty;
        targetItemQty = 0;
    }

    /// <summary>
    /// Does not clamp. The caller must keep qtyToDistill at or below sourceItemQty.
    /// </summary>
    public void Distill(double qtyToDistill, double convertedAmount)
    {
        sourceItemQty -= qtyToDistill;
        targetItemQty += convertedAmount;
    }

    /// <summary>
    /// Zeroing both IDs is what UpdateDistillerSlot reads as ready to load.
    /// </summary>
    public void ResetAfterColleciton()
    {
        sourceItemID = 0;
        targetItemID = 0;
        sourceItemQty = 0;
        targetItemQty = 0;
    }
}
