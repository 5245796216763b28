using UnityEngine;

/// <summary>
/// The main menu scene's controller: shows and hides its dialogs by name.
/// </summary>
public class MenuAPI : MonoBehaviour
{
    public static MenuAPI Instance;

    public MessageBoxDlg MessageBoxDlg;

    GameDialog[] _Dialogs;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // In DialogName order.
        _Dialogs = new GameDialog[] { MessageBoxDlg };
        MessageBoxDlg.Initialize();
        MessageBoxDlg.Hide();
    }

    public void ShowDialog(DialogName name)
    {
        _Dialogs[(int)name].Show();
    }

    public void HideDialog(DialogName name)
    {
        _Dialogs[(int)name].Hide();
    }
}
