/// <summary>
/// Each value is the name of a child of the ScreenManager.
/// </summary>
public enum ScreenName
{
    GameOver,
    Option,
    About,
    ExitGame
}
