using UnityEngine;

/// <summary>
/// The scene's sound effects, one clip per SoundName, played through this object's AudioSource.
/// </summary>
public class Sound : MonoBehaviour
{
    public AudioClip[] Clips;

    static Sound _Instance;

    void Awake()
    {
        _Instance = this;
    }

    public static float GetVolume()
    {
        return Options.EffectsVolume;
    }

    public static void Play(SoundName name)
    {
        _Instance.audio.PlayOneShot(_Instance.Clips[(int)name], GetVolume());
    }
}
