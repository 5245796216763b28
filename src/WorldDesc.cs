public class WorldDesc
{
    /// <summary>
    /// Level count of each world; LevelDescription has a row for each of these levels.
    /// </summary>
    public static int[] LevelsPerWorld = new int[] { 2, 2, 2, 2, 2 };
}
