// Stand-in for Prime31's GoogleIAB billing plugin. It answers every purchase unpaid, on a later frame,
// through GoogleIABManager.purchaseFailedEvent. Only the tests (through the internal answerPaid switch)
// can make it answer paid, through GoogleIABManager.purchaseSucceededEvent.
using System;
using UnityEngine;

public static class GoogleIAB
{
    internal static bool answerPaid;

    internal static void ResetState() { answerPaid = false; GoogleIABManager.ResetState(); }

    public static void purchaseProduct(string sku)
    {
        bool paid = answerPaid;
        Engine.Later(() =>
        {
            if (paid) GoogleIABManager.Succeeded(sku);
            else GoogleIABManager.Failed("The purchase of " + sku + " was not paid");
        });
    }
}

public static class GoogleIABManager
{
    public static event Action<string> purchaseSucceededEvent;
    public static event Action<string> purchaseFailedEvent;

    internal static void ResetState() { purchaseSucceededEvent = null; purchaseFailedEvent = null; }

    internal static void Succeeded(string sku) { if (purchaseSucceededEvent != null) purchaseSucceededEvent(sku); }
    internal static void Failed(string error) { if (purchaseFailedEvent != null) purchaseFailedEvent(error); }
}
