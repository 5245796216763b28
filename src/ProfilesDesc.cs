/*
 * Serializable root of the profile file, holding the list of profiles and the active index. The
 * bool constructor starts empty with Active -1, and the parameterless one is left for
 * deserialization.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class ProfilesDesc
{
    public int Active;
    public List<Profile> Profiles;

    public ProfilesDesc()
    {
    }

    public ProfilesDesc(bool create)
    {
        Active = -1;
        Profiles = new List<Profile>();
    }
}
