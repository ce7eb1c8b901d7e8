/// <summary>
/// Script Name: TowerAI.cs
/// Script Function:
///     Data of a tower: name, costs, icon and type.
/// </summary>
[System.Serializable]
public class TowerAI
{
    public string towerName;
    public string description;
    public string towerAnim;
    public int cost;
    public float buyCost;
    public int iconImage;
    public TowerType towerType;
}

public enum TowerType
{
    Tesla,
    Laser,
    Other
}
