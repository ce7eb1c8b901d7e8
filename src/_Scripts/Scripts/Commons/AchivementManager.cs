using UnityEngine;
using System.Collections.Generic;
using Rooster;

/// <summary>
/// Script Name: AchivementManager.cs
/// Script Function:
///     Counts each achievement's objects (saved) and marks it done at its goal.
/// </summary>
public class AchivementManager : SingletonGame<AchivementManager>
{
    public const string EquipTesla = "EquipTesla";
    public const string EquipLaser = "EquipLaser";
    public const string BuyTowers = "BuyTowers";

    private static readonly Dictionary<string, int> goals = new Dictionary<string, int>
    {
        { EquipTesla, 1 }, { EquipLaser, 1 }, { BuyTowers, 3 }
    };

    public void AddObjectAndCheck(string key)
    {
        int count = PlayerPrefs.GetInt(key) + 1;
        PlayerPrefs.SetInt(key, count);
        if (count == goals[key])
        {
            PlayerPrefs.SetInt(key + "_done", 1);
            Debug.Log("[achievement] " + key);
        }
    }
}
