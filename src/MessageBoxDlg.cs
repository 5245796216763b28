public class MessageBoxDlg : GameDialog
{
    public SpriteText Text;
    public UIButton OkBtn;

    public void Setup(string text)
    {
        Text.Text = text;
    }

    public void Setup(StringName text)
    {
        Setup(Strings.Get(text));
    }

    public bool ButtonEnable
    {
        get
        {
            return OkBtn.controlIsEnabled;
        }
        set
        {
            OkBtn.controlIsEnabled = value;
        }
    }

    void OnOk()
    {
        Hide();
    }
}
