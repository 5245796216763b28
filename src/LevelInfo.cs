using UnityEngine;

public class LevelInfo
{
    const int MaxScore = 3000;
    const int ScorePerSecond = 50;

    /// <summary>
    /// The times to beat for 3, 2 and 1 stars.
    /// </summary>
    public float[] StarTimes;
    public BonusType Bonus;

    public LevelInfo(float time3, float time2, float time1, BonusType bonus)
    {
        StarTimes = new float[] { time3, time2, time1 };
        Bonus = bonus;
    }

    public int GetStars(float time)
    {
        int n = 0;
        for (int i = 0; i < StarTimes.Length; ++i)
        {
            if (time <= StarTimes[i])
            {
                ++n;
            }
        }
        return n;
    }

    public int GetScore(float time)
    {
        return Mathf.Clamp(MaxScore - (int)(time * ScorePerSecond), 0, MaxScore);
    }
}
