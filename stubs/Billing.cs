// Stand-in for the device's in-app billing service. There is no store here: it answers unpaid, a
// frame later as a store would, and restores nothing. Only a test's own call sets Paid.
using System;
using UnityEngine;

public class Billing
{
    public static bool Paid;

    public static event Action<string> PurchaseSucceeded;
    public static event Action<string> Failed;
    public static event Action RestoreFinished;

    public static void Purchase(string productId)
    {
        Host.Later(delegate
        {
            if (Paid && PurchaseSucceeded != null)
            {
                PurchaseSucceeded(productId);
            }
            else if (!Paid && Failed != null)
            {
                Failed("The purchase of " + productId + " was not paid.");
            }
        });
    }

    public static void Restore()
    {
        Host.Later(delegate
        {
            if (RestoreFinished != null)
            {
                RestoreFinished();
            }
        });
    }
}
