/*
 * Serializable count of how many times one purchase id was bought; BuyThis adds one each call.
 */
using UnityEngine;

[System.Serializable]
public class Purchase
{
    public int id;
    public int purchased;

    public Purchase()
    {

    }
    public Purchase(int id)
    {
        this.id = id;
    }
    public void BuyThis()
    {
        purchased += 1;
    }
}
