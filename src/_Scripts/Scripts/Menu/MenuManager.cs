/*
 * Runs the menu scene: shortly after it loads the same sound plays twice, each button plays a
 * click sound and then loads another scene, and Escape loads a scene whose name is decoded at
 * runtime.
 */
using UnityEngine;
using DG.Tweening;
using Rooster;

/// <summary>
/// Script Name: MenuManager.cs
/// Script Function:
///     Scene Menu
///     Onclick button to change play game
/// </summary>

public class MenuManager : MonoBehaviour
{
    private static MenuManager instance;

    /// <summary>
    /// Instance this instance.
    /// </summary>
    /// <returns>The instance.</returns>
    public static MenuManager Instance
    {
        get
        {
            // Looked up lazily, so the first access searches the scene and later ones reuse the
            // cached object.
            if (instance == null)
            {
                instance = FindObjectOfType<MenuManager>();
            }
            return instance;
        }
    }

    private void Awake()
    {
        // The two sequences run independently, playing the sound at 0.05 and 0.56 seconds after
        // Awake.
        DOTween.Sequence().AppendInterval(0.05f).AppendCallback(() =>
        {
            SoundManager.Instance.PlaySound(EncryptManager.decode("IzxxFh0dWg4A"));
        });
        DOTween.Sequence().AppendInterval(0.56f).AppendCallback(() =>
        {
            SoundManager.Instance.PlaySound(EncryptManager.decode("IzxxFh0dWg4A"));
        });
    }

    public void OnClickPlayGame()
    {
        SoundManager.Instance.PlaySound(EncryptManager.decode("IzxxFh0dWg4AWg=="));
        Application.LoadLevel(Constants.GAME_SCENE);
    }
    public void OnClickButtonBackToWorld()
    {
        SoundManager.Instance.PlaySound(EncryptManager.decode("IzxxFh0dWg4AWg=="));
        Application.LoadLevel(Constants.WORLD_SCENE);
    }
    public void OnClickAddMoney()
    {
        SoundManager.Instance.PlaySound(EncryptManager.decode("IzxxFh0dWg4AWg=="));
        Application.LoadLevel(Constants.SHOP_SCENE);
    }
    private void Update()
    {
        // Checked every frame, so each Escape press loads the scene at once.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel(EncryptManager.decode("IRpcGAw6TQQADQ=="));
        }
    }
}
