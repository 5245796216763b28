/// <summary>
/// English texts, one per StringName, in its order.
/// </summary>
public class Strings
{
    static string[] _Texts = new string[]
    {
        "Achievement unlocked",
        "Continue",
        "Skip level",
        "Choose level",
        "Main menu",
        "Level ",
        "Level completed!",
        "Time:",
        "Score:",
        "Please wait...",
        "Contacting the iTunes Store",
        "No internet connection. Please try again later.",
        "World 1",
        "World 2",
        "World 3",
        "World 4",
        "World 5",
        "Bubble popper",
        "Collector",
        "First win",
    };

    public static string Get(StringName name)
    {
        return _Texts[(int)name];
    }
}
