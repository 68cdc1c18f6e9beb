// Stand-in for the billing service, on the object named "Purchaser". No store is reached: a
// purchase answers unpaid, sending "FAILED" to Justin's purchaseSuccessful. Only a test's own
// call sets paid; the example never does.
using System.Collections.Generic;
using UnityEngine;

public class Purchaser : MonoBehaviour
{
    public static bool paid;
    internal static readonly List<string> bought = new List<string>();

    void BuyProductID(string productId)
    {
        if (paid) bought.Add(productId);
        GameObject.Find("Justin").SendMessage("purchaseSuccessful", paid ? productId : "FAILED");
    }

    // Restores nothing while unpaid.
    void RestorePurchases()
    {
        if (paid)
            foreach (string productId in bought)
                GameObject.Find("Justin").SendMessage("purchaseSuccessful", productId);
    }
}
