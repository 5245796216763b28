using System;
using UnityEngine;

/// <summary>
/// The start: plays the engine's part for the player named on the command line, one line a step.
/// </summary>
public class Program
{
    const float FrameTime = 0.02f;

    static void Main(string[] args)
    {
        string name = args.Length > 0 ? args[0] : "Player";
        Profiles.Init();
        if (!Profiles.Exists(name))
        {
            Profiles.AddProfile(name);
        }
        for (int i = 0; i < Profiles.Count; ++i)
        {
            if (Profiles.Get(i).Name == name)
            {
                Profiles.ActiveIndex = i;
            }
            Console.WriteLine("profile " + i + ": " + Profiles.Get(i).Name);
        }
        Console.WriteLine("active: " + Profiles.Active.Name + ", saved in " + Version.RootPath + "Users.xml");

        Scenes.Load("Game");
        Run(1);
        float start = Time.time;
        GameAPI game = GameAPI.Instance;
        Console.WriteLine("game scene: HUD shown " + game.GameDlg.Visible + ", pause shown " + game.PauseDlg.Visible);

        Scenes.Fan.gameObject.SendMessage("OnGo");
        Blow(20);
        Console.WriteLine("fan on: box velocity " + Scenes.FanBox.rigidbody.velocity.y.ToString("f2"));
        Scenes.Fan.gameObject.SendMessage("OnStop");
        Blow(20);
        Console.WriteLine("fan stopped: box velocity " + Scenes.FanBox.rigidbody.velocity.y.ToString("f2")
            + ", bubbles alpha " + Scenes.Fan.SpriteBubbles.Color.a);
        Scenes.Fan.gameObject.SendMessage("OnGo");

        Scenes.ButtonCollider.gameObject.SendMessage("OnTriggerEnter", Scenes.FanBox.collider);
        Console.WriteLine("box falls on the button: out " + Scenes.Button.Out);
        for (int i = 0; i < 10; ++i)
        {
            Run(5);
            Console.WriteLine("plunger x " + Scenes.Plunger.Sprite.transform.localPosition.x.ToString("f1")
                + ", mark alpha " + Scenes.Mark.Text.Color.a.ToString("f2"));
        }

        Scenes.Bubble.gameObject.SendMessage("OnTap");
        Run(1);
        Console.WriteLine("bubble tapped: bubbles left " + UnityEngine.Object.FindObjectsOfType(typeof(Babble)).Length);

        game.gameObject.SendMessage("OnPause");
        Run(20);
        Console.WriteLine("paused: time scale " + Time.timeScale + ", pause shown " + game.PauseDlg.Visible);
        game.PauseDlg.gameObject.SendMessage("OnContinue");
        Run(1);
        Console.WriteLine("continue pressed: time scale " + Time.timeScale);
        Run(20);
        Console.WriteLine("transition ended: time scale " + Time.timeScale + ", pause shown " + game.PauseDlg.Visible);

        Profile profile = Profiles.Active;
        int level = profile.LastPlayedLevel;
        UIManager.instance.blockInput = true;
        game.WinDlg.Show(Time.time - start, true);
        Run(250);
        int stars = 0;
        for (int i = 0; i < game.WinDlg.StarIcons.Length; ++i)
        {
            stars += game.WinDlg.StarIcons[i].Hidden ? 0 : 1;
        }
        Console.WriteLine("won: time " + game.WinDlg.TimeValue.Text + ", score " + game.WinDlg.ScoreValue.Text
            + ", stars " + stars + ", time scale " + Time.timeScale + ", input blocked " + UIManager.instance.blockInput
            + ", marks left " + UnityEngine.Object.FindObjectsOfType(typeof(Mark)).Length);
        AchievementDlg achievement = game.AchievementDlg;
        Console.WriteLine("achievement shown " + achievement.Visible + ": " + achievement.Message.Text);
        game.gameObject.SendMessage("OnNext");
        Console.WriteLine("next pressed: loads " + Application.loadedLevelName + ", level " + (profile.LastPlayedLevel + 1));
        Profiles.Init();
        ScoreRecord record = Profiles.Active.Record.Get(profile.LastPlayedWorld)[level];
        Console.WriteLine("read back from Users.xml: level " + (level + 1) + " stars " + record.Stars + ", score " + record.Score);

        Scenes.Load("MainMenu");
        Run(1);
        MessageBoxDlg box = MenuAPI.Instance.MessageBoxDlg;
        StoreKit.Buy(ProductName.FullVersion);
        Console.WriteLine("buy offline: box '" + box.Text.Text + "', OK enabled " + box.ButtonEnable
            + ", input blocked " + UIManager.instance.blockInput);
        box.gameObject.SendMessage("OnOk");
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        StoreKit.Buy(ProductName.FullVersion);
        Console.WriteLine("buy online: input blocked " + UIManager.instance.blockInput);
        Run(1);
        Console.WriteLine("store answered: input blocked " + UIManager.instance.blockInput + ", box shown " + box.Visible
            + ", full version " + Options.FullVersion);
        StoreKit.OnRestoreFinished = delegate { Console.WriteLine("restore finished"); };
        StoreKit.Restore();
        Console.WriteLine("restore: box '" + box.Text.Text.Replace("\n", " / ") + "', OK enabled " + box.ButtonEnable);
        Run(1);
        Console.WriteLine("store answered: input blocked " + UIManager.instance.blockInput + ", box shown " + box.Visible);
    }

    static void Run(int frames)
    {
        Host.Frames(frames, FrameTime);
    }

    /// <summary>
    /// The box stays in the fan's trigger for these frames.
    /// </summary>
    static void Blow(int frames)
    {
        for (int i = 0; i < frames; ++i)
        {
            Scenes.Fan.gameObject.SendMessage("OnTriggerStay", Scenes.FanBox.collider);
            Run(1);
        }
    }
}
