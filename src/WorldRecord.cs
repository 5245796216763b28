/*
 * Serializable list of level ScoreRecords for one world. Items counts levels whose bonus was
 * taken, stars sums positive star values, and completed counts levels with at least one star.
 * Stars -1 is treated as locked, and 0 as unlocked but not completed.
 */
using System;

[Serializable]
public class WorldRecord
{
    public ScoreRecord[] Records;

    public WorldRecord()
    {
    }

    public WorldRecord(int levelCount)
    {
        Records = new ScoreRecord[levelCount];
        for (int i = 0; i < Records.Length; ++i)
        {
            Records[i] = new ScoreRecord();
        }
    }

    public ScoreRecord this[int index]
    {
        get
        {
            return Records[index];
        }
    }

    public int GetTotalItems()
    {
        int n = 0;
        for (int i = 0; i < Records.Length; ++i)
        {
            if (Records[i].Bonus)
            {
                ++n;
            }
        }
        return n;
    }

    public int GetTotalStars()
    {
        int n = 0;
        for (int i = 0; i < Records.Length; ++i)
        {
            // Skipping -1 keeps locked levels from subtracting from the total.
            if (Records[i].Stars > 0)
            {
                n += Records[i].Stars;
            }
        }
        return n;
    }

    public int GetCompletedLevelsCount()
    {
        int n = 0;
        for (int i = 0; i < Records.Length; ++i)
        {
            if (Records[i].Stars > 0)
            {
                ++n;
            }
        }
        return n;
    }

    public void Reset()
    {
        for (int i = 0; i < Records.Length; ++i)
        {
            Records[i].Reset();
        }
    }

    public void UnlockFirstLevel()
    {
        // Moves the first level from -1 to 0 only, so a played level keeps its stars.
        if (Records[0].Stars == -1)
        {
            Records[0].Stars = 0;
        }
    }

    public bool IsCompleted()
    {
        // Also true for a world with no levels.
        for (int i = 0; i < Records.Length; ++i)
        {
            if (Records[i].Stars < 1)
                return false;
        }
        return true;
    }

    public void UnlockAll()
    {
        for (int i = 0; i < Records.Length; ++i)
        {
            // Marks every level done with 2 stars and score 2500, overwriting any better results.
            Records[i].Stars = 2;
            Records[i].Score = 2500;
        }
    }
}
