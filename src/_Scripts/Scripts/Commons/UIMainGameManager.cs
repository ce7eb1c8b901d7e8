using UnityEngine;

/// <summary>
/// Script Name: UIMainGameManager.cs
/// Script Function:
///     Root panel of the main game behind its popups.
/// </summary>
public class UIMainGameManager : MonoBehaviour
{
    private static UIMainGameManager instance;

    public static UIMainGameManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<UIMainGameManager>();
            }
            return instance;
        }
    }

    /// <summary>
    /// Fades out the root panel.
    /// </summary>
    public void HideRoot()
    {
        tweenRoot.PlayReverse();
    }

    /// <summary>
    /// Turns the root panel off at once.
    /// </summary>
    public void HideRootNotTween()
    {
        tweenRoot.gameObject.SetActive(false);
    }

    public TweenAlpha tweenRoot;
}
