/*
 * Static store of player profiles, saved as Users.xml under Version.RootPath. Init loads the file,
 * or creates and saves an empty set when the file is missing or fails to load. Adding a profile,
 * removing one or setting the index raises OnActiveChanged and then saves. Init must run before
 * any other member, since Desc is null until then.
 */
using System.IO;
using System.Text;
using UnityEngine;

public class Profiles
{
    public const int Max = 5;

    public delegate void Action();
    public static Action OnActiveChanged;

    private static ProfilesDesc Desc;

    public static void Init()
    {
        string fileName = GetFileName();

        // Any load exception replaces the contents with an empty set and saves it over the file.
        if (File.Exists(fileName))
        {
            try { Desc = XML.Load<ProfilesDesc>(fileName); }
            catch (System.Exception) { CreateProfiles(); }
        }
        else
        {
            CreateProfiles();
        }
    }

    private static void CreateProfiles()
    {
        // An empty set has Active -1, so Active must not be read until a profile is added.
        Desc = new ProfilesDesc(true);
        Save();
    }

    private static string GetFileName()
    {
        return Version.RootPath + "Users.xml";
    }

    public static void Save()
    {
        string fileName = GetFileName();
        XML.Save(fileName, Desc, Encoding.UTF8);
    }

    public static bool Exists(string playerName)
    {
        for (int i = 0; i < Desc.Profiles.Count; ++i)
        {
            if (Desc.Profiles[i].Name == playerName)
            {
                return true;
            }
        }
        return false;
    }

    public static void RemoveActive()
    {
        RemoveProfile(Desc.Active);
    }

    public static void RemoveProfile(int index)
    {
        // With one profile or fewer the call does nothing, so the last profile cannot be removed.
        if (Desc.Profiles.Count > 1)
        {
            Desc.Profiles.RemoveAt(index);
            // The same index now points at the next profile, clamped to the new end. Example: with
            // 3 profiles, removing index 2 leaves 2, and Active becomes 1.
            Desc.Active = Mathf.Clamp(index, 0, Desc.Profiles.Count - 1);
            if (OnActiveChanged != null)
            {
                OnActiveChanged();
            }
            Save();
        }
    }

    public static Profile Get(int index)
    {
        return Desc.Profiles[index];
    }

    public static void AddProfile(string name)
    {
        var p = new Profile(name);
        Desc.Profiles.Add(p);
        // The new profile becomes active.
        Desc.Active = Desc.Profiles.Count - 1;
        if (OnActiveChanged != null)
        {
            OnActiveChanged();
        }
        Save();
    }

    public static Profile Active
    {
        get
        {
            return Desc.Profiles[Desc.Active];
        }
    }

    public static int ActiveIndex
    {
        get
        {
            return Desc.Active;
        }
        // No range check: the value is stored and saved as given.
        set
        {
            Desc.Active = value;
            if (OnActiveChanged != null)
            {
                OnActiveChanged();
            }
            Save();
        }
    }

    public static int Count
    {
        get
        {
            return Desc.Profiles.Count;
        }
    }
}
