using UnityEngine;

public class Version
{
    /// <summary>
    /// Where the game keeps its files, ending in a separator.
    /// </summary>
    public static string RootPath
    {
        get
        {
            return Application.persistentDataPath + "/";
        }
    }
}
