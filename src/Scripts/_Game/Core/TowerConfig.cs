using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Script Name: TowerConfig.cs
/// Script Function:
///     The towers of the game and which of them are equipped.
/// </summary>
public class TowerConfig : MonoBehaviour
{
    private static TowerConfig instance;

    public static TowerConfig Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<TowerConfig>();
            }
            return instance;
        }
    }

    public List<TowerAI> towerList;

    /// <summary>
    /// Gets the equipped towers.
    /// </summary>
    public List<TowerAI> GetListSelectionTowerAI()
    {
        return towerList.Where(d => IsTowerHasPut(d.towerAnim)).ToList();
    }

    public bool IsTowerHasPut(string towerAnim)
    {
        return GameSharedPref.IsTowerSelection(towerAnim);
    }
}
