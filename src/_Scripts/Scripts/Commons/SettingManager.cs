using UnityEngine;
using Rooster;

/// <summary>
/// Script Name: SettingManager.cs
/// Script Function:
///     Grid setting (0 : Hide, 1 : Drag, 2 : Always) and vibrate (on at first), saved.
/// </summary>
public class SettingManager : SingletonGame<SettingManager>
{
    public bool IsHide
    {
        get { return PlayerPrefs.GetInt("grid") == 0; }
    }

    public bool IsOnDrag
    {
        get { return PlayerPrefs.GetInt("grid") == 1; }
    }

    public bool IsAlways
    {
        get { return PlayerPrefs.GetInt("grid") == 2; }
    }

    public void SetGrid(int type)
    {
        PlayerPrefs.SetInt("grid", type);
    }

    public bool VibrateOn()
    {
        return PlayerPrefs.GetInt("vibrate", 1) == 1;
    }

    public void SetVibrate(int vibrate)
    {
        PlayerPrefs.SetInt("vibrate", vibrate);
    }

    public void Vibrate()
    {
        if (VibrateOn())
        {
            Handheld.Vibrate();
        }
    }
}
