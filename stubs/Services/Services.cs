using UnityEngine;

/// <summary>
/// Script Name: Services.cs
/// Script Function:
///     Plain stand-ins for the billing, analytics and ad services; each prints what it was asked.
///     Billing always answers unpaid; only a test's own call may make it answer paid.
/// </summary>
public class PurchaseCallBack
{
    public bool success;
}

public class InAppManager
{
    public static readonly InAppManager Instance = new InAppManager();
    internal bool paid;

    public void PurchaseProduct(string sku, Action<PurchaseCallBack> callback)
    {
        Debug.Log("[billing] " + sku + (paid ? ": paid" : ": unpaid"));
        callback(new PurchaseCallBack { success = paid });
    }
}

public enum EventCategory
{
    InAppSuccess,
    EquipTower,
    BuyTower
}

public class GoogleAnalyticManager
{
    public static readonly GoogleAnalyticManager Instance = new GoogleAnalyticManager();

    public void ReportEvent(EventCategory category, string label)
    {
        Debug.Log("[analytics] " + category + ": " + label);
    }
}

public class AdmobManager
{
    public static readonly AdmobManager Instance = new AdmobManager();

    public void ShowBanner()
    {
        Debug.Log("[ads] banner");
    }
}
