using UnityEngine;

/// <summary>
/// Lays out the scenes in code, as the editor's scene files would hold them, and keeps their pieces
/// so that the host can play them.
/// </summary>
public class Scenes
{
    public static Fan Fan;
    public static Box FanBox;
    public static Box StaticBox;
    public static Plunger Plunger;
    public static PlungerButton Button;
    public static ChildCollider ButtonCollider;
    public static Babble Bubble;
    public static Mark Mark;
    public static StoreKit StoreKit;

    /// <summary>
    /// Loads the level and lays it out; the scene starts with the next frame.
    /// </summary>
    public static void Load(string name)
    {
        Application.LoadLevel(name);
        Host.Add<UIManager>(new GameObject("UIManager"));
        GameObject sound = new GameObject("Sound");
        sound.AddComponent<AudioSource>();
        AudioClip[] clips = new AudioClip[(int)SoundName.Count];
        for (int i = 0; i < clips.Length; ++i)
        {
            clips[i] = new AudioClip();
        }
        Host.Add<Sound>(sound).Clips = clips;
        if (name == "Game")
        {
            Game();
        }
        if (name == "MainMenu")
        {
            Host.Add<MenuAPI>(new GameObject("MenuAPI")).MessageBoxDlg = Host.Add<MessageBoxDlg>(new GameObject("MessageBoxDlg"));
            StoreKit = Host.Add<StoreKit>(new GameObject("StoreKit"));
        }
    }

    static void Game()
    {
        GameAPI api = Host.Add<GameAPI>(new GameObject("GameAPI"));
        api.GameDlg = Host.Add<GameDlg>(new GameObject("GameDlg"));
        api.PauseDlg = Host.Add<PauseDlg>(new GameObject("PauseDlg"));
        api.PauseDlg.BlackTransition = Host.Add<Transition>(Child("BlackTransition", api.PauseDlg.transform));
        api.WinDlg = Host.Add<WinDlg>(new GameObject("WinDlg"));
        api.AchievementDlg = Host.Add<AchievementDlg>(new GameObject("AchievementDlg"));

        GameObject fan = new GameObject("Fan");
        fan.AddComponent<CapsuleCollider>().height = 200;
        fan.AddComponent<AudioSource>();
        Fan = Host.Add<Fan>(fan);
        FanBox = AddBox("FanBox", true, new Vector3(0, 50, 0));
        StaticBox = AddBox("StaticBox", false, new Vector3(0, 100, 0));

        Plunger = Host.Add<Plunger>(new GameObject("Plunger"));
        Plunger.transform.localPosition = new Vector3(300, 0, 0);
        Button = Host.Add<PlungerButton>(new GameObject("PlungerButton"));
        Button.transform.localPosition = new Vector3(200, -100, 0);
        Button.Plunger = Plunger;
        GameObject hit = Child("ButtonTrigger", Button.transform);
        hit.AddComponent<Collider>();
        ButtonCollider = hit.AddComponent<ChildCollider>();
        ButtonCollider.Parent = Button;

        Bubble = Host.Add<Babble>(new GameObject("Bubble"));
        Mark = Host.Add<Mark>(new GameObject("Mark"));
    }

    static Box AddBox(string name, bool dynamic, Vector3 position)
    {
        GameObject go = new GameObject(name);
        go.transform.localPosition = position;
        go.AddComponent<Rigidbody>();
        go.AddComponent<Collider>();
        Box box = Host.Add<Box>(go);
        box.Dynamic = dynamic;
        return box;
    }

    static GameObject Child(string name, Transform parent)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        return go;
    }
}
