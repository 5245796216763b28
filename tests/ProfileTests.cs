/*
 * Checks that the profiles and the active choice survive a reload from the data folder, where the
 * active profile moves on removal, and that a level's recorded progress only ever rises.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ProfileTests
{
    [Fact]
    public void ProfilesAreKeptInUsersXml()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        Profiles.Init();
        Assert.Equal(0, Profiles.Count);
        Profiles.AddProfile("Ann");
        Profiles.AddProfile("Ben");
        // Each new profile becomes the active one.
        Assert.True(Profiles.Exists("Ben"));
        Assert.False(Profiles.Exists("Cid"));
        Assert.Equal("Ben", Profiles.Active.Name);
        // The active index is saved too, so after the reload Ann is active.
        Profiles.ActiveIndex = 0;
        Profiles.Init();
        Assert.Equal(2, Profiles.Count);
        Assert.Equal("Ann", Profiles.Active.Name);

        // Active moves to the profile that took the removed index, or to the new last one.
        Profiles.AddProfile("Cid");
        Profiles.ActiveIndex = 1;
        Profiles.RemoveActive();
        Assert.Equal("Cid", Profiles.Active.Name);
        Profiles.RemoveActive();
        Assert.Equal("Ann", Profiles.Active.Name);
        // Removing the only profile still leaves one.
        Profiles.RemoveActive();
        Assert.Equal(1, Profiles.Count);

        // A broken users file loads as no profiles rather than failing.
        File.WriteAllText(Version.RootPath + "Users.xml", "<ProfilesDesc><Active>x");
        Profiles.Init();
        Assert.Equal(0, Profiles.Count);
    }

    [Fact]
    public void ProgressOnlyRises()
    {
        ProfileRecord record = new ProfileRecord(true);
        // SetCurrentScore reports whether anything improved: the lower result is refused, and the
        // later one raises stars and score while keeping the bonus already taken.
        Assert.True(record.SetCurrentScore(WorldType.World2, 1, 2, 1200, true));
        Assert.False(record.SetCurrentScore(WorldType.World2, 1, 1, 1000, false));
        Assert.True(record.SetCurrentScore(WorldType.World2, 1, 3, 1500, false));
        // score is the record's own entry, so UnlockAll and Reset below are seen changing it in
        // place.
        ScoreRecord score = record[1][1];
        Assert.Equal(3, score.Stars);
        Assert.Equal(1500, score.Score);
        Assert.True(record.HasBonus(WorldType.World2, 1));
        Assert.Equal(3, record.GetTotalStars());
        Assert.Equal(1, record.GetTotalItems());

        // Unlocking the first level of world 0 sets its stars to 0, while Reset below puts -1.
        record.UnlockFirstLevel(0);
        Assert.Equal(0, record[0][0].Stars);
        Assert.Equal(0, record.GetCompletedBonusLevelsCount());
        Assert.False(record.IsGameCompleted());
        // UnlockAll raises the scored level to 2500 and counts two bonus levels done.
        record.UnlockAll();
        Assert.True(record.IsGameCompleted());
        Assert.Equal(2500, score.Score);
        Assert.Equal(2, record.GetCompletedBonusLevelsCount());
        record.Reset();
        Assert.Equal(-1, score.Stars);
        Assert.Equal(0, record.GetTotalItems());
    }
}
