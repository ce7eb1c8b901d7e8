using UnityEngine;
using DG.Tweening;
using Rooster;

/// <summary>
/// Script Name: SelectionItem.cs
/// Script Function:
///     Attach to object application
/// </summary>

public class SelectionItem : MonoBehaviour
{
    /// <summary>
    /// The icon sprite.
    /// </summary>
    public UISprite iconSprite;
    /// <summary>
    /// The cost.
    /// </summary>
    public UILabel txtCost;
    /// <summary>
    /// The tower sel.
    /// </summary>
    public TowerAI towerAI { get; set; }
    /// <summary>
    /// The selected.
    /// </summary>
    public bool HasPut { get; set; }

    private void OnClick()
    {
        SoundManager.Instance.PlaySound(EncryptManager.decode("IzxxFh0dWg4AWg=="));
        // At least one tower always stays placed. With exactly one placed, every click is ignored,
        // even on an empty slot.
        if (SelectionManager.Instance.CannotRemove())
        {
            return;
        }
        if (iconSprite.gameObject.activeSelf && HasPut)
        {
            // HasPut and the saved selection are cleared at once, not when the tween ends. A
            // second click during the 0.4 s shrink therefore does nothing.
            HasPut = false;
            GameSharedPref.RemoveTowerSelection(towerAI.towerAnim);
            txtCost.gameObject.SetActive(false);
            iconSprite.transform.DOScale(0, 0.4f).SetEase(Ease.OutBack).OnComplete(() =>
            {
                // The slot is renamed before the grid repositions. If the grid sorts by name, "z"
                // puts emptied slots after filled ones.
                gameObject.name = "z";
                SelectionManager.Instance.ResetPositionPutTower();
                iconSprite.gameObject.SetActive(false);
                SelectionManager.Instance.GetTowerSelectionItem(towerAI.towerAnim).ResetLightSelect();
            });
        }
    }
    /// <summary>
    /// Put the specified towerAI.
    /// </summary>
    /// <param name="towerAI">Tower a.</param>
    public void Put(TowerAI towerAI)
    {
        txtCost.gameObject.SetActive(true);
        iconSprite.gameObject.SetActive(true);
        this.towerAI = towerAI;
        HasPut = true;
        iconSprite.spriteName = towerAI.towerAnim;
        GameSharedPref.SetTowerSelection(towerAI.towerAnim);
        this.gameObject.name = towerAI.iconImage.ToString();
        // Create lan raga ban dac
        iconSprite.transform.localScale = Vector3.zero;
        iconSprite.transform.DOScale(1, 0.4f).SetEase(Ease.OutBack);
        // text
        txtCost.transform.localScale = Vector3.zero;
        txtCost.transform.DOScale(1, 0.4f).SetEase(Ease.OutBack);
        // Repositioning comes after the rename above, so the new name is used for ordering.
        SelectionManager.Instance.ResetPositionPutTower();
        txtCost.text = towerAI.cost + "$";
    }
}
