/*
 * Displays one shop offer and buys it through the in-app manager: Awake writes the inspector
 * values money and cost into two child labels, and a click starts the purchase of sku. On success
 * the callback reports analytics, hands cost to the coin store, asks ShopManager to refresh its
 * total and shows a confirmation. On failure it shows an error popup.
 */
using UnityEngine;
using Rooster;

/// <summary>
/// Script Name: ShopItem.cs
/// Script Function:
///     Attach ShopItem object.
/// </summary>
public class ShopItem : MonoBehaviour
{
    // Local component
    private UILabel txtMoney, txtCost;

    /// <summary>
    /// The sku.
    /// </summary>
    public string sku;
    /// <summary>
    /// The money.
    /// </summary>
    public float money;
    /// <summary>
    /// The cost.
    /// </summary>
    public int cost;

    void Awake()
    {
        // The labels are filled only once here, so later changes to money or cost are not shown.
        this.txtMoney = this.transform.FindChild(EncryptManager.decode("Ig1aOQcHSxg=")).GetComponent<UILabel>();
        this.txtCost = this.transform.FindChild(EncryptManager.decode("Ig1aNwcaWg==")).GetComponent<UILabel>();
        txtMoney.text = money + "$";
        txtCost.text = cost.ToString();
    }

    /// <summary>
    /// Ons the click.
    /// </summary>
    public void OnClick()
    {
        SoundManager.Instance.PlaySound(EncryptManager.decode("IzxxFh0dWg4AWg=="));
        InAppManager.Instance.PurchaseProduct(sku, (purchase) =>
        {
            if (purchase.success)
            {
                GoogleAnalyticManager.Instance.ReportEvent(EventCategory.InAppSuccess, EncryptManager.decode("JQBNFw0aXUESSCU+e1RSSQ==") + sku + EncryptManager.decode("VgkOOQcHSxhOUlY=")
                   + money + EncryptManager.decode("VgkONwcAQEFUSA==") + cost);
                // Cost goes to SetCoin before UpdateMoney rereads GetCoin for the shop label.
                GameSharedPref.SetCoin(cost);
                ShopManager.Instance.UpdateMoney();
                PopupConfirm.Instance.Show(EncryptManager.decode("JQBNFw0aXQ=="), EncryptManager.decode("LxpbVBoMTQQHHhNV") + cost + EncryptManager.decode("VhZBHQYa"), null);
            }
            else
            {
                PopupConfirm.Instance.Show(EncryptManager.decode("MBRHGA0N"), EncryptManager.decode("JgBcFwAIXQROLhccQhEMSA=="), null);
            }
        });
    }
}
