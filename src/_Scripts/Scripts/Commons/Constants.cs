/// <summary>
/// Script Name: Constants.cs
/// Script Function:
///     Scene and music names, and the texts of the popups.
/// </summary>
public static class Constants
{
    public const string UPGRADE_SCENE = "Upgrade";
    public const string SHOP_SCENE = "Shop";
    public const string GAME_SCENE = "Game";
    public const string WORLD_SCENE = "World";
    public const string HOME_MUSIC = "HomeMusic";
    public const string GAME_MUSIC = "GameMusic";
}

public static class Language
{
    public const string RESET_GAME = "Reset all your progress?";
}
