/// <summary>
/// Static state that survives scene loads, carrying the loaded level and the level-select request
/// between scenes.
/// </summary>
public static class LevelPersistent
{
    public static string LoadedLevel { get; private set; }
    public static bool OpenLevelSelect { get; set; }
    public static int LevelNumber { get; private set; }

    /// <summary>
    /// levelNumber stays -1 when the caller omits it.
    /// </summary>
    public static void SaveLevel(string lvl, int levelNumber = -1)
    {
        LoadedLevel = lvl;
        LevelNumber = levelNumber;
    }
}
