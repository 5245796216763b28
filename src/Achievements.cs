using UnityEngine;

/// <summary>
/// Keeps each achievement's progress (0 to 100) in the active profile and reports every rise;
/// exactly 100 means complete, so each is awarded once.
/// </summary>
public class Achievements
{
    public delegate void AwardHandler(AchievementName name, float progress);
    public static event AwardHandler OnAward;

    static AchievementDesc[] _Descs = new AchievementDesc[]
    {
        new AchievementDesc(0, StringName.PopBubbles, 10),
        new AchievementDesc(1, StringName.TakeItems, 3),
        new AchievementDesc(2, StringName.FirstWin, 1),
    };

    public static AchievementDesc GetDesc(AchievementName name)
    {
        return _Descs[(int)name];
    }

    public static void Trigger_PopBubble()
    {
        AchievementName name = AchievementName.PopBubbles;
        float progress = Profiles.Active.AchievementProgress[(int)name];
        int popped = Mathf.RoundToInt(progress * GetDesc(name).Count / 100);
        SetDone(name, popped + 1);
    }

    public static void Trigger_TakeItem()
    {
        SetDone(AchievementName.TakeItems, Profiles.Active.Record.GetTotalItems());
    }

    public static void Trigger_Win()
    {
        SetDone(AchievementName.FirstWin, 1);
    }

    static void SetDone(AchievementName name, int done)
    {
        int count = GetDesc(name).Count;
        float progress = done >= count ? 100 : 100f * done / count;
        Profile profile = Profiles.Active;
        if (progress <= profile.AchievementProgress[(int)name])
        {
            return;
        }
        profile.AchievementProgress[(int)name] = progress;
        Profiles.Save();
        if (OnAward != null)
        {
            OnAward(name, progress);
        }
    }
}
