using UnityEngine;

/// <summary>
/// The game scene's controller: starts its dialogs, pauses the game and leaves the scene.
/// </summary>
public class GameAPI : MonoBehaviour
{
    public static GameAPI Instance;

    public GameDlg GameDlg;
    public PauseDlg PauseDlg;
    public WinDlg WinDlg;
    public AchievementDlg AchievementDlg;

    void Awake()
    {
        Instance = this;
        Profiles.Init();
        AchievementDlg.Init();
    }

    void Start()
    {
        GameDlg.Initialize();
        PauseDlg.Initialize();
        WinDlg.Initialize();
        AchievementDlg.Initialize();
        GameDlg.Show();
        PauseDlg.Hide();
        WinDlg.Hide();
        // Restore shows an achievement that was on screen before the scene was loaded again.
        if (!AchievementDlg.Visible)
        {
            AchievementDlg.Hide();
        }
    }

    public void HideMarks()
    {
        Object[] marks = FindObjectsOfType(typeof(Mark));
        for (int i = 0; i < marks.Length; ++i)
        {
            ((Mark)marks[i]).Hide();
        }
    }

    public void Pause(bool value)
    {
        Time.timeScale = value ? 0 : 1;
        Object[] fans = FindObjectsOfType(typeof(Fan));
        for (int i = 0; i < fans.Length; ++i)
        {
            ((Fan)fans[i]).Pause(value);
        }
    }

    void OnPause()
    {
        GameDlg.Hide();
        Pause(true);
        PauseDlg.Show();
    }

    void OnRestart()
    {
        LoadLevel("Game");
    }

    /// <summary>
    /// Goes on to the next level of the world, or to the level choice after its last level.
    /// </summary>
    public void OnNext()
    {
        Profile profile = Profiles.Active;
        if (profile.LastPlayedLevel + 1 >= WorldDesc.LevelsPerWorld[(int)profile.LastPlayedWorld])
        {
            OnChooseLevel();
            return;
        }
        profile.LastPlayedLevel++;
        Profiles.Save();
        LoadLevel("Game");
    }

    public void OnChooseLevel()
    {
        LoadLevel("ChooseLevel");
    }

    public void OnMainMenu()
    {
        LoadLevel("MainMenu");
    }

    void LoadLevel(string name)
    {
        Time.timeScale = 1;
        Application.LoadLevel(name);
    }
}
