using System.IO;
using UnityEngine;
using Xunit;

// Profiles, Time.timeScale and the achievement queue are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Start
{
    /// <summary>
    /// A new player in a folder of its own, the game running, offline, and the scene laid out as the
    /// example lays it out; it starts with the next frame.
    /// </summary>
    public static void Scene(string name)
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        Application.internetReachability = NetworkReachability.NotReachable;
        Time.timeScale = 1;
        Profiles.Init();
        Profiles.AddProfile("Tester");
        Scenes.Load(name);
    }
}
