public class StringsHelper
{
    public static string GetWorldName(WorldType world)
    {
        return Strings.Get(StringName.World1 + (int)world);
    }
}
