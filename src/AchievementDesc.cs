/// <summary>
/// An achievement's icon frame, title, and how many times its goal must be reached.
/// </summary>
public class AchievementDesc
{
    public int FrameID;
    public StringName Title;
    public int Count;

    public AchievementDesc(int frameID, StringName title, int count)
    {
        FrameID = frameID;
        Title = title;
        Count = count;
    }
}
