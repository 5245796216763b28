/*
 * The in-game HUD dialog with menu and restart buttons; it only registers itself under the Game
 * dialog name.
 */
using UnityEngine;

public class GameDlg : GameDialog
{
    public UIButton MenuBtn;
    public UIButton RestartBtn;

    override public void Initialize()
    {
        base.Initialize();
        _DialogName = GameDialogName.Game;
        SetupLayout();
    }

    private void SetupLayout()
    {
    }
}
