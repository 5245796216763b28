/// <summary>
/// One per text of Strings, in its order; the world names must be consecutive.
/// </summary>
public enum StringName
{
    Achievement,
    Continue,
    Skip,
    Choose,
    MainMenu,
    Level,
    LevelCompleted,
    TimeText,
    ScoreText,
    PleaseWait,
    iTunes,
    InternetError,
    World1,
    World2,
    World3,
    World4,
    World5,
    PopBubbles,
    TakeItems,
    FirstWin,
    Count,
}
