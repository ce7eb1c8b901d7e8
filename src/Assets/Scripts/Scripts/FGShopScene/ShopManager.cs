using UnityEngine;
using DG.Tweening;
using Rooster;

/// <summary>
/// Script Name: ShopManager.cs
/// Script Funcion:
///     Attach to ShopManger object
///     Function main Shop Scene
/// </summary>
public class ShopManager : SingletonGame<ShopManager>
{
    void Awake()
    {
        this.txtMoney.text = GameSharedPref.GetCoin() + "$";
        DOTween.Sequence().AppendInterval(0.05f).AppendCallback(()=> { SoundManager.Instance.PlaySound(EncryptManager.decode("IzxxFh0dWg4A")); });
        DOTween.Sequence().AppendInterval(0.55f).AppendCallback(() 
            => { SoundManager.Instance.PlaySound(EncryptManager.decode("IzxxFh0dWg4A")); });
    }
    /// <summary>
    /// On click back button
    /// </summary>
    public void OnClickBackToSelectionScene()
    {
        SoundManager.Instance.PlaySound(EncryptManager.decode("IzxxFh0dWg4AWg=="));
        Application.LoadLevel(Constants.UPGRADE_SCENE);
    }

    public void OnFinish()
    {
    }
    /// <summary>
    /// Update Money
    /// </summary>
    public void UpdateMoney()
    {
        this.txtMoney.text = GameSharedPref.GetCoin() + "$";
    }

    /// <summary>
    /// The text money.
    /// </summary>
    public UILabel txtMoney;
}
