using Rooster;
using UnityEngine;
using System.Linq;

/// <summary>
/// Script Name: TowerSelectionItem.cs
/// Script Function:
///     Select hero/ Create unit on map
/// </summary>
public class TowerSelectionItem : MonoBehaviour
{
    /// <summary>
    /// The name of the tow.
    /// </summary>
    public UILabel txtName;
    /// <summary>
    /// The description.
    /// </summary>
    public UILabel txtDescription;
    /// <summary>
    /// The cost.
    /// </summary>
    public UILabel txtCost;
    /// <summary>
    /// The cost buy.
    /// </summary>
    public UILabel txtCostBuy;
    /// <summary>
    /// The icon.
    /// </summary>
    public UISprite icon;
    /// <summary>
    /// The button buy.
    /// </summary>
    public GameObject buttonBuy;
    /// <summary>
    /// The khungicon.
    /// </summary>
    public UISprite khungicon;
    /// <summary>
    /// The light select.
    /// </summary>
    public UISprite lightSelect;
    /// <summary>
    /// The tower ai.
    /// </summary>
    public TowerAI towerAI { get; set; }

    /// <summary>
    /// Init this instance.
    /// </summary>
    public void Init()
    {
        txtName.text = towerAI.towerName;
        txtDescription.text = towerAI.description;
        txtCost.text = towerAI.buyCost + "$";
        txtCostBuy.text = towerAI.cost + "$";
        if (GameSharedPref.IsTowerBuy(towerAI.towerAnim))
        {
            icon.spriteName = towerAI.towerAnim;
            buttonBuy.SetActive(false);
            khungicon.spriteName = EncryptManager.decode("HR1bGg82RwIBBikBQQMNGw==");
            if (TowerConfig.Instance.IsTowerHasPut(towerAI.towerAnim))
            {
                lightSelect.gameObject.SetActive(true);
            }
        }
        else
        {
            icon.spriteName = towerAI.towerAnim + EncryptManager.decode("KRFHBwkLQgQK");
            khungicon.spriteName = EncryptManager.decode("HR1bGg82RwIBBikBQQMNGw4+AgcVHg==");
        }
    }

    public void OnIconClick()
    {
        SoundManager.Instance.PlaySound(EncryptManager.decode("IzxxFh0dWg4AWg=="));
        // neu tower da mua
        if (!GameSharedPref.IsTowerBuy(towerAI.towerAnim))
        {
            return;
        }
        EquipTower(true);
    }

    /// <summary>
    /// Equips the tower.
    /// </summary>
    /// <param name="showWarning">If set to <c>true</c> show warning.</param>
    private void EquipTower(bool showWarning)
    {
        SelectionItem selectionItem = SelectionManager.Instance.selectionItemList.SingleOrDefault(d => d.HasPut &&
             d.towerAI.towerAnim == towerAI.towerAnim);
        if (selectionItem == null)
        {
            selectionItem = SelectionManager.Instance.selectionItemList.FirstOrDefault(d => d.HasPut == false);
            if (selectionItem != null)
            {
                lightSelect.gameObject.SetActive(true);
                selectionItem.Put(towerAI);
                if (towerAI.towerType == TowerType.Tesla)
                {
                    AchivementManager.Instance.AddObjectAndCheck(AchivementManager.EquipTesla);
                }
                else if (towerAI.towerType == TowerType.Laser)
                {
                    AchivementManager.Instance.AddObjectAndCheck(AchivementManager.EquipLaser);
                }
                GoogleAnalyticManager.Instance.ReportEvent(EventCategory.EquipTower, EncryptManager.decode("MwRbHRhJeg4ZDQRVFFQ=") + towerAI.towerName);
            }
            else if (showWarning)
            {
                PopupConfirm.Instance.Show(EncryptManager.decode("IRRcGgEHSQ=="), EncryptManager.decode("LxpbUxoMDgcbBBpVWxoNGFsIHkgFGkMRSB1BFgsaBVs="), () =>
                {
                });
            }
        }
        // Neu da ton tai roi va ontouch thi thong bao ra
        else
        {
            PopupConfirm.Instance.Show(EncryptManager.decode("IRRcGgEHSQ=="), EncryptManager.decode("Ih1PAEg+SwAeBxhVRwdIDF8UBxgGEEpUCQVcBA8MD1s="), () =>
            {
            });
        }
    }

    public void OnButtonBuyClick()
    {
        SoundManager.Instance.PlaySound(EncryptManager.decode("IzxxFh0dWg4AWg=="));
        if (GameSharedPref.GetCoin() >= towerAI.buyCost)
        {
            GameSharedPref.SetTowerBuy(towerAI.towerAnim);
            buttonBuy.SetActive(false);
            khungicon.spriteName = EncryptManager.decode("HR1bGg82RwIBBikBQQMNGw==");
            icon.spriteName = towerAI.towerAnim;
            SelectionManager.Instance.UpdateMoney((int)(-towerAI.buyCost));
            AchivementManager.Instance.AddObjectAndCheck(AchivementManager.BuyTowers);
            GoogleAnalyticManager.Instance.ReportEvent(EventCategory.BuyTower, EncryptManager.decode("NABXVDwGWQQcSExV") + towerAI.towerName + EncryptManager.decode("VgkONwcAQEFUSA==") + GameSharedPref.GetCoin() + EncryptManager.decode("VgkOOQkRDg0LHhMZDk5I") + (GameSharedPref.GetMaxLevel() + 1));
            EquipTower(false);
        }
        else
        {
            Application.LoadLevel(Constants.SHOP_SCENE);
        }
    }

    /// <summary>
    /// Resets the light select.
    /// </summary>
    public void ResetLightSelect()
    {
        lightSelect.gameObject.SetActive(false);
    }
}
