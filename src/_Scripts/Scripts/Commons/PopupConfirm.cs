using UnityEngine;
using Rooster;


/// <summary>
/// Script Name: PopupConfirm.cs
/// Script Function:
///     Popup confirm reset galax
/// </summary>
public class PopupConfirm : MonoBehaviour
{
    /// <summary>
    /// Found lazily with FindObjectOfType and cached, like the other managers.
    /// </summary>
    private static PopupConfirm instance;

    /// <summary>
    /// Gets the instance.
    /// </summary>
    /// <value>The instance.</value>
    public static PopupConfirm Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<PopupConfirm>();
            }
            return instance;
        }
    }

    /// <summary>
    /// Show the specified message.
    /// </summary>
    /// <param name="message">Message.</param>
    public void Show(string title, string message, System.Action OnActionYes)
    {
        // No "no" callback, so the No button only hides the popup.
        Show(title, message, OnActionYes, null);
    }

    /// <summary>
    /// Show the specified message.
    /// </summary>
    /// <param name="message">Message.</param>
    public void Show(string title, string message, System.Action OnActionYes, System.Action OnActionNo)
    {
        // While shown, further calls are dropped, not queued. The first message and its callbacks
        // stay in place.
        if (IsShow)
            return;
        IsShow = true;
        txtMessage.text = message;
        txtTitle.text = title;
        tweenAlpha.PlayForward();
        tweenPosition.PlayForward();

        this.OnActionYes = OnActionYes;
        this.OnActionNo = OnActionNo;
    }

    /// <summary>
    /// Ons the click yes.
    /// </summary>
    public void OnClickYes()
    {
        SoundManager.Instance.PlaySound(EncryptManager.decode("IzxxFh0dWg4AWg=="));
        // The callback runs before Hide, while IsShow is still true. A Show call made from inside
        // the callback is therefore ignored.
        if (OnActionYes != null)
        {
            OnActionYes();
        }
        Hide();
    }

    /// <summary>
    /// Ons the click no.
    /// </summary>
    public void OnClickNo()
    {
        SoundManager.Instance.PlaySound(EncryptManager.decode("IzxxFh0dWg4AWg=="));
        if (OnActionNo != null)
        {
            OnActionNo();
        }
        Hide();
    }

    public void ChangePivotText(UIWidget.Pivot pivot)
    {
        if (widget == null)
        {
            // The widget is looked up on first use and cached.
            widget = txtMessage.GetComponent<UIWidget>();
        }
        widget.pivot = pivot;
    }

    /// <summary>
    /// Hide this instance.
    /// </summary>
    public void Hide()
    {
        IsShow = false;
        tweenAlpha.PlayReverse();
        tweenPosition.PlayReverse();
    }

    // Config NGUI
    public TweenAlpha tweenAlpha;
    public TweenPosition tweenPosition;
    public UILabel txtMessage;
    public UILabel txtTitle;

    // Custom
    private System.Action OnActionYes;
    private System.Action OnActionNo;
    private bool IsShow;
    private UIWidget widget;
}
