public class LevelDescription
{
    /// <summary>
    /// One row a level, world after world, as many as WorldDesc.LevelsPerWorld gives.
    /// </summary>
    static LevelInfo[] _Levels = new LevelInfo[]
    {
        new LevelInfo(10, 20, 30, BonusType.Item),
        new LevelInfo(15, 25, 40, BonusType.Count),
        new LevelInfo(15, 30, 45, BonusType.Item),
        new LevelInfo(20, 30, 50, BonusType.Count),
        new LevelInfo(20, 35, 50, BonusType.Item),
        new LevelInfo(25, 40, 60, BonusType.Count),
        new LevelInfo(25, 40, 60, BonusType.Item),
        new LevelInfo(30, 45, 70, BonusType.Count),
        new LevelInfo(30, 50, 70, BonusType.Item),
        new LevelInfo(35, 55, 80, BonusType.Item),
    };

    public static LevelInfo Get(WorldType world, int level)
    {
        int index = level;
        for (int i = 0; i < (int)world; ++i)
        {
            index += WorldDesc.LevelsPerWorld[i];
        }
        return _Levels[index];
    }
}
