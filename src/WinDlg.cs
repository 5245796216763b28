/*
 * Level-complete screen. Show hides the game's marks, activates the object and starts ShowResult.
 * ShowResult computes time, score and stars from the level info, stores them in the active
 * profile, waits two seconds, reveals the panel and chains AnimateStars. AnimateStars pauses the
 * game, reveals each earned star with a sound on RealTime, then unblocks UI input. ApplyLanguage
 * fills the captions, plus the world and level names from the active profile.
 */
using System.Collections;
using UnityEngine;

public class WinDlg : GameDialog
{
    public UIBistateInteractivePanel Panel;
    public UIButton NextBtn;
    public SpriteText LevelCompleted;
    public SpriteText TimeText;
    public SpriteText TimeValue;
    public SpriteText ScoreText;
    public SpriteText ScoreValue;
    public PackedSprite[] StarIcons;
    public UIBistateInteractivePanel[] StarPanels;
    public SpriteText WorldName;
    public SpriteText LevelName;

    override public void Initialize()
    {
        base.Initialize();
        _DialogName = GameDialogName.Win;
        ApplyLanguage();
        SetupLayout();
        // Star icons start hidden, and only the earned ones are shown later.
        for (int i = 0; i < StarIcons.Length; ++i)
        {
            StarIcons[i].Hide(true);
        }
        Panel.Hide();
    }

    private void SetupLayout()
    {
    }

    override public void ApplyLanguage()
    {
        LevelCompleted.Text = Strings.Get(StringName.LevelCompleted);
        TimeText.Text = Strings.Get(StringName.TimeText);
        ScoreText.Text = Strings.Get(StringName.ScoreText);

        Profile profile = Profiles.Active;
        WorldName.Text = StringsHelper.GetWorldName(profile.SelectedWorld);
        LevelName.Text = Strings.Get(StringName.Level) + (profile.LastPlayedLevel + 1);
    }

    public void Show(float time, bool bonusTaken)
    {
        _GameAPI.HideMarks();
        // Sets active directly instead of calling base Show, so Visible is not changed here.
        gameObject.active = true;
        StartCoroutine(ShowResult(time, bonusTaken));
    }

    private IEnumerator ShowResult(float time, bool bonusTaken)
    {
        Profile profile = Profiles.Active;
        LevelInfo info = LevelDescription.Get(profile.LastPlayedWorld, profile.LastPlayedLevel);

        // Time:
        TimeValue.Text = time.ToString("f2");

        // Score:
        int score = info.GetScore(time);
        ScoreValue.Text = score.ToString();

        // Stars:
        int starsCount = info.GetStars(time);
        // At least 1 star & no bonus (if exist):
        if (starsCount < 1)
        {
            // A finished level always earns at least one star. On a level with a bonus (Bonus not
            // Count), three stars require taking it. Example: 3 stars by time without the bonus
            // becomes 2.
            starsCount = 1;
        }
        if (info.Bonus != BonusType.Count && !bonusTaken && starsCount == 3)
        {
            starsCount = 2;
        }

        profile.SetCurrentScore(starsCount, score, bonusTaken);

        if (bonusTaken)
        {
            Achievements.Trigger_TakeItem();
        }

        // WaitForSeconds uses scaled time. The game is paused only later, in AnimateStars.
        yield return new WaitForSeconds(2);

        Panel.gameObject.SetActiveRecursively(true);
        Panel.Reveal();
        Sound.Play(SoundName.LevelCompleted);

        StartCoroutine(AnimateStars(starsCount));
    }

    IEnumerator AnimateStars(int starsCount)
    {
        // From here on, timers use RealTime.DeltaTime, so they keep running while the game is
        // paused.
        GameAPI.Instance.Pause(true);
        float timer = 0.6f;
        while (timer > 0)
        {
            timer -= RealTime.DeltaTime;
            yield return null;
        }

        Achievements.Trigger_Win();
        for (int i = 0; i < starsCount; ++i)
        {
            StarIcons[i].Hide(false);
            // Each star panel is forced to HIDDEN before Reveal, so it animates in from hidden
            // every time.
            StarPanels[i].State = UIBistateInteractivePanel.STATE.HIDDEN;
            StarPanels[i].Reveal();
            timer = 0.2f;
            while (timer > 0)
            {
                timer -= RealTime.DeltaTime;
                yield return null;
            }

            // Star i plays Star1 + i, so the star sounds must be consecutive SoundName values.
            // Each star takes about 0.4 s: 0.2 before its sound and 0.2 after.
            Sound.Play(SoundName.Star1 + i);
            timer = 0.2f;
            while (timer > 0)
            {
                timer -= RealTime.DeltaTime;
                yield return null;
            }
        }
        // Runs after the last star, so the dialog's buttons respond only once the animation is
        // done.
        UIManager.instance.blockInput = false;
    }
}
