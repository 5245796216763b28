/*
 * Serializable progress for one profile: one WorldRecord per world type, each holding per-level
 * ScoreRecords. It totals items, stars and completion across worlds, unlocks or resets them, and
 * merges a finished level's result so that stars and score never drop. The parameterless
 * constructor leaves WorldRecords null for the serializer to fill.
 */
using System;

[Serializable]
public class ProfileRecord
{
    public WorldRecord[] WorldRecords;

    public ProfileRecord()
    {
    }

    /// <summary>
    /// The flag only picks this overload; the parameterless one is left for deserialization. Always
    /// builds one world per WorldType, sized from WorldDesc.LevelsPerWorld.
    /// </summary>
    public ProfileRecord(bool create)
    {
        WorldRecords = new WorldRecord[(int)WorldType.Count];
        for (int i = 0; i < WorldRecords.Length; ++i)
        {
            int n = WorldDesc.LevelsPerWorld[i];
            WorldRecords[i] = new WorldRecord(n);
        }
    }

    public WorldRecord this[int index]
    {
        get { return WorldRecords[index]; }
    }

    /// <summary>
    /// Worlds are indexed by their enum value, matching the order the constructor builds.
    /// </summary>
    public WorldRecord Get(WorldType worldType)
    {
        return WorldRecords[(int)worldType];
    }

    public void UnlockAll()
    {
        for (int i = 0; i < WorldRecords.Length; ++i)
        {
            WorldRecords[i].UnlockAll();
        }
    }

    public bool IsGameCompleted()
    {
        for (int i = 0; i < WorldRecords.Length; ++i)
        {
            if (!WorldRecords[i].IsCompleted())
                return false;
        }
        // Also true when there are no worlds.
        return true;
    }

    public int GetTotalItems()
    {
        int n = 0;
        for (int i = 0; i < WorldRecords.Length; ++i)
        {
            n += WorldRecords[i].GetTotalItems();
        }
        return n;
    }

    public int GetTotalStars()
    {
        int n = 0;
        for (int i = 0; i < WorldRecords.Length; ++i)
        {
            n += WorldRecords[i].GetTotalStars();
        }
        return n;
    }

    /// <summary>
    /// Counts completed levels in world index 0 only.
    /// </summary>
    public int GetCompletedBonusLevelsCount()
    {
        return WorldRecords[0].GetCompletedLevelsCount();
    }

    public void Reset()
    {
        for (int i = 0; i < WorldRecords.Length; ++i)
        {
            WorldRecords[i].Reset();
        }
    }

    public void UnlockFirstLevel(int worldIndex)
    {
        WorldRecords[worldIndex].UnlockFirstLevel();
    }

    public bool SetCurrentScore(WorldType worldType, int level, int stars, int score, bool bonus)
    {
        // r refers to the stored ScoreRecord, so the changes below update the profile directly.
        var r = WorldRecords[(int)worldType][level];
        if (stars > r.Stars)
        {
            r.Stars = stars;
        }
        // Returns true only for a new best score. Stars keep their own maximum, and a bonus once
        // set stays set. Example: with 2 stars and 1500 stored, a new result of 3 stars and 1200
        // keeps 3 stars and 1500 and returns false.
        bool res = score > r.Score;
        if (res)
        {
            r.Score = score;
        }
        if (bonus)
        {
            r.Bonus = true;
        }
        return res;
    }

    public bool HasBonus(WorldType world, int level)
    {
        return WorldRecords[(int)world][level].Bonus;
    }
}
