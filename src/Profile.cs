using System;

/// <summary>
/// One player: name, progress, where they play, and the progress of each achievement (0 to 100).
/// </summary>
[Serializable]
public class Profile
{
    public string Name;
    public ProfileRecord Record;
    public WorldType SelectedWorld;
    public WorldType LastPlayedWorld;
    public int LastPlayedLevel;
    public float[] AchievementProgress;

    public Profile()
    {
    }

    public Profile(string name)
    {
        Name = name;
        Record = new ProfileRecord(true);
        AchievementProgress = new float[(int)AchievementName.Count];
    }

    /// <summary>
    /// Records the result of the last played level and saves the profiles; true for a better score.
    /// </summary>
    public bool SetCurrentScore(int stars, int score, bool bonus)
    {
        bool res = Record.SetCurrentScore(LastPlayedWorld, LastPlayedLevel, stars, score, bonus);
        Profiles.Save();
        return res;
    }
}
