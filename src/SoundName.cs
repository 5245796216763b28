/// <summary>
/// One per clip of Sound; Pop0-Pop2 and Star1-Star3 must stay consecutive.
/// </summary>
public enum SoundName
{
    Pop0,
    Pop1,
    Pop2,
    Star1,
    Star2,
    Star3,
    FanOn,
    FanOff,
    Click,
    LevelCompleted,
    PlungerIn,
    PlungerOut,
    ButtonPressIn,
    ButtonPressOut,
    Count,
}
