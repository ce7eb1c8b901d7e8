using Rooster;

/// <summary>
/// Script Name: GameContext.cs
/// Script Function:
///     Tells whether the scene is the main game (set in the main game scene).
/// </summary>
public class GameContext : SingletonGame<GameContext>
{
    public bool IsMainGame;
}
