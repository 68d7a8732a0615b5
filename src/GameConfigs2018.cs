public class GameConfigs2018
{
    /// <summary>
    /// The level being played; the game sets it when a level starts.
    /// </summary>
    public static int currentLevel;
}
