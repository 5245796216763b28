/*
 * Queues fully earned achievements and shows them one at a time in a popup panel. Init subscribes
 * the static OnAward handler once; each award at progress 100 is appended to a static list, and
 * the dialog is shown if it is hidden. Update then runs a small state machine: None reveals the
 * head of the list, Show waits ShowTime and then hides the panel, and Pause waits PauseTime and
 * then removes the head. The list, timer and state are static, so they outlive any one dialog
 * instance. Restore reopens an achievement that was mid-display when a new instance initializes.
 */
using System.Collections.Generic;
using UnityEngine;

public class AchievementDlg : GameDialog
{
    private enum State
    {
        None,
        Show,
        Pause,
    }

    /// <summary>
    /// Seconds an achievement stays revealed. PauseTime is the gap after the panel hides, so each
    /// achievement takes about 3.5 + 1.1 = 4.6 seconds.
    /// </summary>
    private const float ShowTime = 3.5f;
    private const float PauseTime = 1.1f;

    public UIBistateInteractivePanel Panel;
    public PackedSprite Icon;
    public SpriteText Caption;
    public SpriteText Message;

    static AchievementDlg Instance;

    static bool _Initialized;
    static List<AchievementName> _List;
    static float _Timer;
    static State _State;

    public static void Init()
    {
        if (_Initialized)
        {
            return;
        }
        _Initialized = true;
        _List = new List<AchievementName>();
        Achievements.OnAward += OnAward;
    }

    /// <summary>
    /// Only a progress of exactly 100 is queued, and partial progress is ignored. There is no
    /// duplicate check, so the same name can be queued twice. Instance must already be set by
    /// Initialize when an award arrives.
    /// </summary>
    static void OnAward(AchievementName name, float progress)
    {
        if (progress == 100)
        {
            _List.Add(name);
            if (!Instance.Visible)
            {
                Instance.Show();
            }
        }
    }

    override public void Initialize()
    {
        Instance = this;
        _GameAPI = GameAPI.Instance;
        _DialogName = GameDialogName.Count;
        ApplyLanguage();
        SetupLayout();
        // Must run after Instance is set, since Restore may call Show on this dialog.
        Restore();
    }

    private void SetupLayout()
    {
    }

    override public void ApplyLanguage()
    {
        Caption.Text = Strings.Get(StringName.Achievement);
    }

    /// <summary>
    /// Ticks only while visible. _Timer is reduced before the switch, so a value set on a state
    /// change is first reduced on the next frame. In None, an empty list hides the dialog.
    /// </summary>
    void Update()
    {
        if (!_Visible)
        {
            return;
        }

        _Timer -= RealTime.DeltaTime;
        switch (_State)
        {
            case State.None:
                if (_List.Count == 0)
                {
                    Hide();
                    return;
                }

                _Timer = ShowTime;
                ShowAchievement(_List[0]);
                _State = State.Show;
                break;

            case State.Show:
                if (_Timer < 0)
                {
                    _State = State.Pause;
                    Panel.Hide();
                    _Timer = PauseTime;
                }
                break;
            
            case State.Pause:
                if (_Timer < 0)
                {
                    // The head is removed only after the pause, so during Show and Pause _List[0]
                    // is the achievement on screen, which Restore relies on.
                    _List.RemoveAt(0);
                    _State = State.None;
                }
                break;
        }
    }

    private void Restore()
    {
        if (_State == State.Show)
        {
            Show();
            SetupAchievement(_List[0]);
            Panel.State = UIBistateInteractivePanel.STATE.SHOWING;
        }
    }

    private void ShowAchievement(AchievementName name)
    {
        SetupAchievement(name);
        Panel.Reveal();
    }

    private void SetupAchievement(AchievementName name)
    {
        AchievementDesc desc = Achievements.GetDesc(name);
        Icon.Start();
        Icon.SetCurFrame(desc.FrameID);
        Message.Text = Strings.Get(desc.Title);
    }
}
