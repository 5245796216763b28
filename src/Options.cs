public class Options
{
    public static float ShadowAngle = 30;
    public static float ShadowDistance = 6;
    public static float ShadowZ = 1;
    public static float EffectsVolume = 1;
    public static bool FullVersion;
    public static bool UnlockBonusLevels;
}
