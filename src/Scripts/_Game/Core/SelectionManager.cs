using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Rooster;

/// <summary>
/// Script Name: SelectionManager.cs
/// Script Function:
///     On click object for choose level.
/// </summary>
public class SelectionManager : MonoBehaviour
{
    /// <summary>
    /// Found lazily with FindObjectOfType and cached. Stays null while no SelectionManager exists
    /// in the scene.
    /// </summary>
    private static SelectionManager instance;
    /// <summary>
    /// The content.
    /// </summary>
    public UIGrid gridTower, gridPutTower;
    /// <summary>
    /// The tower sel object.
    /// </summary>
    public TowerSelectionItem towerPrefap;
    /// <summary>
    /// The tower A.
    /// </summary>
    public List<SelectionItem> selectionItemList;
    /// <summary>
    /// The select parent.
    /// </summary>
    public Transform selectParent;
    /// <summary>
    /// The text money.
    /// </summary>
    public UILabel txtMoney;
    public GameObject tutorial;

    // Gets the instance.
    public static SelectionManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<SelectionManager>();
            }
            return instance;
        }
    }

    public List<TowerSelectionItem> towerSelectList { get; set; }

    /// <summary>
    /// The list must exist before LoadTowers fills it. GetTowerSelectionItem reads it later when a
    /// slot is emptied.
    /// </summary>
    void Start()
    {
        towerSelectList = new List<TowerSelectionItem>();
        txtMoney.text = GameSharedPref.GetCoin() + "$";
        LoadTowers();
        LoadSelectionPut();
        // Tutorial
        if (!GameSharedPref.IsTutorial())
        {
            tutorial.SetActive(false);
        }
        AdmobManager.Instance.ShowBanner();
    }

    /// <summary>
    /// Ons the click skip tutorial.
    /// </summary>
    public void OnClickSkipTutorial()
    {
        GameSharedPref.SetTutorial();
        tutorial.SetActive(false);
    }

    /// <summary>
    /// Updates the money.
    /// </summary>
    /// <param name="money">Money.</param>
    public void UpdateMoney(int money)
    {
        GameSharedPref.SetCoin(money);
        txtMoney.text = GameSharedPref.GetCoin() + "$";
    }

    /// <summary>
    /// Load this instance.
    /// </summary>
    public void LoadTowers()
    {
        // Cheapest tower first. The index prefix in each name keeps the grid in the same order.
        List<TowerAI> towerList = TowerConfig.Instance.towerList.OrderBy(d => d.buyCost).ToList();

        for (int i = 0; i < towerList.Count; i++)
        {
            var go = NGUITools.AddChild(gridTower.gameObject, towerPrefap.gameObject);
            TowerSelectionItem towerSelectionItem = go.GetComponent<TowerSelectionItem>();
            go.name = i + EncryptManager.decode("AhpZERo=");
            towerSelectionItem.towerAI = towerList[i];
            towerSelectionItem.Init();
            this.towerSelectList.Add(towerSelectionItem);
        }
        gridTower.Reposition();
    }

    /// <summary>
    /// Loads the selection item.
    /// </summary>
    public void LoadSelectionPut()
    {
        // Each saved tower takes the first empty slot, cheapest first. With more saved towers than
        // slots, the extra ones are skipped.
        List<TowerAI> towerList = TowerConfig.Instance.GetListSelectionTowerAI().OrderBy(d => d.buyCost).ToList();
        for (int i = 0; i < towerList.Count; i++)
        {
            SelectionItem selectionItem = selectionItemList.FirstOrDefault(d => d.HasPut == false);
            if (selectionItem != null)
            {
                selectionItem.Put(towerList[i]);
            }
        }
    }

    /// <summary>
    /// Cannot remove: only one tower is put.
    /// </summary>
    /// <returns><c>true</c>, if the last put tower can't be removed, <c>false</c> otherwise.</returns>
    public bool CannotRemove()
    {
        // True only with exactly one placed. Zero placed returns false.
        return selectionItemList.Count(d => d.HasPut == true) == 1;
    }

    /// <summary>
    /// Resets the position put tower.
    /// </summary>
    public void ResetPositionPutTower()
    {
        gridPutTower.Reposition();
    }

    /// <summary>
    /// Gets the tower selection item.
    /// </summary>
    /// <returns>The tower selection item.</returns>
    /// <param name="towerAnim">Tower anim.</param>
    public TowerSelectionItem GetTowerSelectionItem(string towerAnim)
    {
        // Returns null when no entry matches. SingleOrDefault throws if two entries share the same
        // towerAnim.
        return towerSelectList.SingleOrDefault(d => d.towerAI.towerAnim == towerAnim);
    }
}
