/*
 * Reads and writes saved progress in PlayerPrefs under fixed keys. Unset keys read as 0, except
 * tutorial, which defaults to 1. Tower flags use a key built from the tower's towerAnim.
 */
using UnityEngine;

/// <summary>
/// Script Name: GameSharedPref.cs
/// Script Function:
///     Saved progress: coins, bought and equipped towers, tutorial, mode, level.
/// </summary>
public static class GameSharedPref
{
    public static int GetCoin()
    {
        return PlayerPrefs.GetInt("coin");
    }

    /// <summary>
    /// Adds the coin (negative to take it).
    /// </summary>
    public static void SetCoin(int coin)
    {
        // Adds to the stored value: 100 coins with SetCoin(-30) leaves 70.
        PlayerPrefs.SetInt("coin", GetCoin() + coin);
    }

    public static bool IsTutorial()
    {
        return PlayerPrefs.GetInt("tutorial", 1) == 1;
    }

    public static void SetTutorial()
    {
        PlayerPrefs.SetInt("tutorial", 0);
    }

    public static bool IsTowerBuy(string towerAnim)
    {
        // Example: towerAnim "laser" reads key buy_laser.
        return PlayerPrefs.GetInt("buy_" + towerAnim) == 1;
    }

    public static void SetTowerBuy(string towerAnim)
    {
        PlayerPrefs.SetInt("buy_" + towerAnim, 1);
    }

    public static bool IsTowerSelection(string towerAnim)
    {
        return PlayerPrefs.GetInt("selection_" + towerAnim) == 1;
    }

    public static void SetTowerSelection(string towerAnim)
    {
        PlayerPrefs.SetInt("selection_" + towerAnim, 1);
    }

    public static void RemoveTowerSelection(string towerAnim)
    {
        PlayerPrefs.SetInt("selection_" + towerAnim, 0);
    }

    public static int GetMaxLevel()
    {
        return PlayerPrefs.GetInt("max_level");
    }

    public static void SetCurrentMode(int mode)
    {
        PlayerPrefs.SetInt("mode", mode);
    }

    public static void ResetGame()
    {
        // Clears every PlayerPrefs key, including the music, sound, grid, vibrate and achievement
        // values stored by other classes.
        PlayerPrefs.DeleteAll();
    }
}
