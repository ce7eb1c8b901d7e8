using UnityEngine;

/// <summary>
/// Script Name: SettingControlManager.cs
/// Script Function:
///     Setting control of the main game: its fade and its group.
/// </summary>
public class SettingControlManager : MonoBehaviour
{
    private static SettingControlManager instance;
    /// <summary>
    /// Set by the game scene's code that opens the setting control.
    /// </summary>
    public static bool IsShow;

    public static SettingControlManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<SettingControlManager>();
            }
            return instance;
        }
    }

    public void ShowFade()
    {
        fade.SetActive(true);
    }

    public void ShowGroup()
    {
        group.SetActive(true);
    }

    public GameObject fade, group;
}
