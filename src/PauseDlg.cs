/*
 * Pause menu. Show reveals each panel and fades in a black overlay. Continue hides the panels,
 * reshows the game HUD and fades the overlay out, and only when that transition ends does it
 * unpause the game and hide this dialog. Skip, level choice and main menu hand off to GameAPI.
 * ApplyLanguage fills the captions, plus the world and level names from the active profile.
 */
using UnityEngine;

public class PauseDlg : GameDialog
{
    public Transition BlackTransition;
    public UIBistateInteractivePanel[] Panels;
    public SpriteText ContinueCaption;
    public SpriteText SkipCaption;
    public SpriteText ChooseCaption;
    public SpriteText MenuCaption;
    public SpriteText WorldName;
    public SpriteText LevelName;

    override public void Initialize()
    {
        base.Initialize();
        _DialogName = GameDialogName.Pause;
        ApplyLanguage();
        SetupLayout();
        // Panels start hidden so the first Show can reveal them.
        for (int i = 0; i < Panels.Length; ++i)
        {
            Panels[i].Hide();
        }
    }

    private void SetupLayout()
    {
    }

    override public void ApplyLanguage()
    {
        ContinueCaption.Text = Strings.Get(StringName.Continue);
        SkipCaption.Text = Strings.Get(StringName.Skip);
        ChooseCaption.Text = Strings.Get(StringName.Choose);
        MenuCaption.Text = Strings.Get(StringName.MainMenu);

        Profile profile = Profiles.Active;
        WorldName.Text = StringsHelper.GetWorldName(profile.SelectedWorld);
        // Levels are stored from zero and shown from one, so a LastPlayedLevel of 4 displays as
        // level 5.
        LevelName.Text = Strings.Get(StringName.Level) + (profile.LastPlayedLevel + 1);
    }

    override public void Show()
    {
        base.Show();
        for (int i = 0; i < Panels.Length; ++i)
        {
            Panels[i].Reveal();
        }
        BlackTransition.Show();
    }

    void OnContinue()
    {
        Sound.Play(SoundName.Click);
        for (int i = 0; i < Panels.Length; ++i)
        {
            Panels[i].Hide();
        }
        _GameAPI.GameDlg.Show();
        BlackTransition.Hide();
        // Unpausing waits for this callback at the end of the fade-out, so play resumes only once
        // the overlay is gone.
        BlackTransition.OnEnded = OnContinue_OnTransition;
    }

    private void OnContinue_OnTransition()
    {
        GameAPI.Instance.Pause(false);
        Hide();
    }

    void OnSkip()
    {
        _GameAPI.OnNext();
    }

    void OnChooseLevel()
    {
        _GameAPI.OnChooseLevel();
    }

    void OnMainMenu()
    {
        _GameAPI.OnMainMenu();
    }
}
