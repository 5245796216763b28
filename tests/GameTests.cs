/*
 * Drives the game scene's win, pause and award dialogs with Host.Frames and checks their text, the
 * time scale, input blocking and what the profile keeps. Each test starts from the constructor's
 * fresh player and Game scene, one 0.1 s frame in. After any reload a test reads the dialogs
 * through GameAPI.Instance again, since the reload lays out new objects.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
    const float Dt = 0.1f;

    public GameTests()
    {
        Start.Scene("Game");
        Host.Frames(1, Dt);
    }

    /// <summary>
    /// Counts the star icons not hidden, which is how many stars the win dialog has revealed so
    /// far.
    /// </summary>
    static int StarsShown(WinDlg win)
    {
        int n = 0;
        for (int i = 0; i < win.StarIcons.Length; ++i)
        {
            n += win.StarIcons[i].Hidden ? 0 : 1;
        }
        return n;
    }

    [Fact]
    public void WinShowsTheResultSavesItAndRevealsTheStarsWhilePaused()
    {
        WinDlg win = GameAPI.Instance.WinDlg;
        UIManager.instance.blockInput = true;
        // The first level's 3-star time is 10 s, but its bonus item was not taken.
        win.Show(5, false);
        Assert.Equal("5.00", win.TimeValue.Text);
        Assert.Equal("2750", win.ScoreValue.Text);
        // Reloading the profiles from disk shows that Show has already saved two stars for the
        // first level of the first world.
        Profiles.Init();
        Assert.Equal(2, Profiles.Active.Record[0][0].Stars);
        // By 2.1 s the panel is in and the game is stopped at time scale 0, so the star reveal
        // over the next 20 frames cannot wait on scaled time; input stays blocked until it ends.
        Host.Frames(21, Dt);
        Assert.Equal(UIBistateInteractivePanel.STATE.SHOWING, win.Panel.State);
        Assert.Equal(0, Time.timeScale);
        Assert.True(UIManager.instance.blockInput);
        Host.Frames(20, Dt);
        Assert.Equal(2, StarsShown(win));
        Assert.False(UIManager.instance.blockInput);

        GameAPI.Instance.gameObject.SendMessage("OnRestart");
        Assert.Equal(1, Time.timeScale);
        // The test lays out the restarted level itself and waits a frame before taking the new
        // scene's WinDlg.
        Scenes.Load(Application.loadedLevelName);
        Host.Frames(1, Dt);
        win = GameAPI.Instance.WinDlg;
        // At 100 s with the bonus the run scores 0 and one star, yet the saved record keeps its
        // two stars and only gains the bonus.
        win.Show(100, true);
        Assert.Equal("0", win.ScoreValue.Text);
        Host.Frames(50, Dt);
        Assert.Equal(1, StarsShown(win));
        Profiles.Init();
        Assert.Equal(2, Profiles.Active.Record[0][0].Stars);
        Assert.True(Profiles.Active.Record[0][0].Bonus);
    }

    [Fact]
    public void PauseResumesWhenTheTransitionEndsAndItsButtonsLeaveTheScene()
    {
        GameAPI game = GameAPI.Instance;
        game.gameObject.SendMessage("OnPause");
        Host.Frames(5, Dt);
        // A second pause request leaves the game paused rather than toggling it back.
        game.gameObject.SendMessage("OnPause");
        Assert.Equal(0, Time.timeScale);
        Assert.True(game.PauseDlg.Visible);
        Assert.False(game.GameDlg.Visible);
        game.PauseDlg.gameObject.SendMessage("OnContinue");
        // Two frames after Continue the game dialog is back but time stays stopped; it runs again
        // only once the transition has ended, by the fifth frame.
        Host.Frames(2, Dt);
        Assert.Equal(0, Time.timeScale);
        Assert.True(game.GameDlg.Visible);
        Host.Frames(3, Dt);
        Assert.Equal(1, Time.timeScale);
        Assert.False(game.PauseDlg.Visible);

        string[] buttons = { "OnSkip", "OnChooseLevel", "OnMainMenu" };
        string[] levels = { "Game", "ChooseLevel", "MainMenu" };
        // Each button is pressed on a freshly laid-out, paused scene with no frame between, so it
        // must record its level and restore time scale 1 at once.
        for (int i = 0; i < buttons.Length; ++i)
        {
            Scenes.Load("Game");
            Host.Frames(1, Dt);
            GameAPI.Instance.gameObject.SendMessage("OnPause");
            GameAPI.Instance.PauseDlg.gameObject.SendMessage(buttons[i]);
            Assert.Equal(levels[i], Application.loadedLevelName);
            Assert.Equal(1, Time.timeScale);
        }
        Assert.Equal(1, Profiles.Active.LastPlayedLevel);
    }

    [Fact]
    public void AwardsShowOneAtATimeOnceEachAndComeBackAfterAReload()
    {
        AchievementDlg dlg = GameAPI.Instance.AchievementDlg;
        for (int i = 0; i < 10; ++i)
        {
            Achievements.Trigger_PopBubble();
        }
        Achievements.Trigger_Win();
        Host.Frames(1, Dt);
        Assert.Equal("Bubble popper", dlg.Message.Text);
        Assert.Equal(UIBistateInteractivePanel.STATE.SHOWING, dlg.Panel.State);
        Host.Frames(36, Dt);
        // Both awards came in the same frame but show one at a time: the first is gone by 3.7 s
        // and the second is up 1.3 s later.
        Assert.Equal(UIBistateInteractivePanel.STATE.HIDDEN, dlg.Panel.State);
        Host.Frames(13, Dt);
        Assert.Equal("First win", dlg.Message.Text);
        Assert.Equal(UIBistateInteractivePanel.STATE.SHOWING, dlg.Panel.State);
        Host.Frames(50, Dt);
        Assert.False(dlg.Visible);
        // A second win raises no popup, because each award is shown once.
        Achievements.Trigger_Win();
        Assert.False(dlg.Visible);

        // Bonus items on three levels and a taken item earn the collector award; the achievement
        // queue is static, so the new scene's dialog shows it after the reload.
        Profiles.Active.Record.SetCurrentScore(WorldType.World1, 0, 1, 100, true);
        Profiles.Active.Record.SetCurrentScore(WorldType.World1, 1, 1, 100, true);
        Profiles.Active.Record.SetCurrentScore(WorldType.World2, 0, 1, 100, true);
        Achievements.Trigger_TakeItem();
        Host.Frames(5, Dt);
        Scenes.Load("Game");
        Host.Frames(1, Dt);
        Assert.True(GameAPI.Instance.AchievementDlg.Visible);
        Assert.Equal("Collector", GameAPI.Instance.AchievementDlg.Message.Text);
        Assert.Equal(UIBistateInteractivePanel.STATE.SHOWING, GameAPI.Instance.AchievementDlg.Panel.State);
    }
}
