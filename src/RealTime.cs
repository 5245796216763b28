using UnityEngine;

/// <summary>
/// Frame time that runs on while the game is paused (Time.timeScale 0).
/// </summary>
public class RealTime
{
    static int _Frame = -1;
    static float _Time;
    static float _DeltaTime;

    /// <summary>
    /// The real seconds of the current frame. It is measured from the last frame that read it, so
    /// the first read after frames that nobody read gives 0.
    /// </summary>
    public static float DeltaTime
    {
        get
        {
            if (_Frame != Time.frameCount)
            {
                _DeltaTime = _Frame == Time.frameCount - 1 ? Time.realtimeSinceStartup - _Time : 0;
                _Frame = Time.frameCount;
                _Time = Time.realtimeSinceStartup;
            }
            return _DeltaTime;
        }
    }
}
